using System;
using System.Windows.Forms;
using System.Drawing;

namespace PelriLio.Common.WizardFramework
{
	#region WizardSettings

	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	internal class WizardSettings
	{
		#region Constants

		/// <summary>
		/// The width of the Wizard form.
		/// </summary>
		public static int FormWidthStandard
		{
			get
			{
				return 525;
			}
		}

		/// <summary>
		/// The height of the Wizard form.
		/// </summary>
		public static int FormHeightStandard
		{
			get
			{
				return 450;
			}
		}

		/// <summary>
		/// The width of the Wizard form.
		/// </summary>
		public static int FormWidthWithOrientationPanel
		{
			// 675 is the standard width of 525 plus the OrientationPanelWidth of 150.
			get
			{
				return 675;
			}
		}

		/// <summary>
		/// The height of the Wizard form.
		/// </summary>
		public static int FormHeightWithOrientationPanel
		{
			get
			{
				return 450;
			}
		}

		/// <summary>
		/// The minimum width of the Wizard form.
		/// </summary>
		public static int FormMinimumWidth
		{
			// This is above FormWidthStandard (525), so the minimum width constrains the standard
			// layout as well.
			get
			{
				return 580;
			}
		}

		/// <summary>
		/// The width of the OrientationPanel.
		/// </summary>
		public static int OrientationPanelWidth
		{
			get
			{
				return 150;
			}
		}

		/// <summary>
		/// Top margin of the OrientationPanel (in pixels).
		/// </summary>
		public static int OrientationPanelMarginTop
		{
			get
			{
				return 12;
			}
		}

		/// <summary>
		/// Bottom margin of the OrientationPanel (in pixels).
		/// </summary>
		public static int OrientationPanelMarginBottom
		{
			get
			{
				return 12;
			}
		}
		
		/// <summary>
		/// The height of an OrientationPanel Step (in pixels).
		/// </summary>
		public static int OrientationPanelStepHeight
		{
			// The default step height of 24 lies within the minimum of 18 and the maximum of 100
			// below.
			get
			{
				return 24;
			}
		}		

		/// <summary>
		/// The minimum height of an OrientationPanel Step (in pixels).
		/// </summary>
		public static int OrientationPanelStepMinimumHeight
		{
			get
			{
				return 18;
			}
		}	
	
		/// <summary>
		/// The maximum height of an OrientationPanel Step (in pixels).
		/// </summary>
		public static int OrientationPanelStepMaximumHeight
		{
			get
			{
				return 100;
			}
		}	
	
		/// <summary>
		/// The spacing between two Steps of the OrientationPanel (in pixels).
		/// </summary>
		public static int OrientationPanelStepSeparator
		{
			get
			{
				return 4;
			}
		}

		/// <summary>
		/// Left margin width of each OrientationPanel Step text (in pixels).
		/// </summary>
		public static int OrientationPanelStepMarginLeft
		{
			get
			{
				return 10;
			}
		}

		/// <summary>
		/// Maximum text length of each OrientationPanel Step.
		/// </summary>
		public static int OrientationPanelStepMaximumTextLength
		{
			// Limit measured in characters, not pixels.
			get
			{
				return 60;
			}
		}
		
		/// <summary>
		/// Top margin width of each OrientationPanel Step text (in pixels).
		/// </summary>
		public static int OrientationPanelStepMarginTop
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Right margin width of each OrientationPanel Step text (in pixels).
		/// </summary>
		public static int OrientationPanelStepMarginRight
		{
			get
			{
				return 10;
			}
		}

		
		/// <summary>
		/// Bottom margin width of each OrientationPanel Step text (in pixels).
		/// </summary>
		public static int OrientationPanelStepMarginBottom
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Background color of a selected OrientationPanel step.
		/// </summary>
		public static Color OrientationPanelBackgroundColorSelected
		{
			get
			{
				// A selected step is filled with the system GrayText colour and drawn with
				// ControlText, so both follow the user's colour scheme.
				return SystemColors.GrayText;
			}
		}

		/// <summary>
		/// Background color of each OrientationPanel Step.
		/// </summary>
		public static Color OrientationPanelBackgroundColorNormal
		{
			get
			{
				if(SystemInformation.HighContrast)
				{
					return SystemColors.ControlLight;
				}
				else
				{
					return SystemColors.ControlLight;
				}
			}
		}

		/// <summary>
		/// Foreground color of OrientationPanel Steps.
		/// </summary>
		public static Color OrientationPanelForegroundColor
		{
			get
			{
				return SystemColors.ControlText;
			}
		}

		/// <summary>
		/// Foreground color of a selected OrientationPanel steps.
		/// </summary>
		public static Color OrientationPanelForegroundColorSelected
		{
			get
			{
				return SystemColors.ControlText;
			}
		}

		/// <summary>
		/// Each indentation level shifts a step by 16 pixels, so level 2 starts 32 pixels in.
		/// </summary>
		public static int OrientationPanelPixelsPerIndentation
		{
			get
			{
				return 16;
			}
		}

		public static int ButtonBarMarginTop
		{
			get
			{
				return 12;
			}
		}

		/// <summary>
		/// Twips are 1/1440 inch, so 288 twips is 0.2 inch, which is about 19 pixels at 96 DPI.
		/// </summary>
		public static int SummaryIndentationTwips
		{
			get
			{
				return 288;
			}
		}
		#endregion // Constants

		#region Font Settings

		/// <summary>
		/// Start-up defaults derived from the system menu font. They stay in use until CreateFonts
		/// replaces them.
		/// </summary>
		private static Font environmentFont = SystemInformation.MenuFont;
		private static Font fontRegular = new Font(SystemInformation.MenuFont, FontStyle.Regular);
		private static Font fontItalic = new Font(SystemInformation.MenuFont, FontStyle.Italic);
		private static Font fontBold = new Font(SystemInformation.MenuFont, FontStyle.Bold);
		private static Font fontUnderline = new Font(SystemInformation.MenuFont, FontStyle.Underline);

		/// <summary>
		/// These initially point at the same Font objects as the general fonts, and only become
		/// separate fonts when CreateFonts sees a distinct panel font.
		/// </summary>
		private static Font orientationPanelFontRegular = fontRegular;
		private static Font orientationPanelFontItalic = fontItalic;
		private static Font orientationPanelFontBold = fontBold;
		private static Font orientationPanelFontUnderline = fontUnderline;


		public static Font EnvironmentFont
		{
			get
			{
				return environmentFont;
			}
			set
			{
				environmentFont = value;
			}
		}

		/// <summary>
		/// Sets the shared fonts from the host wizard, so call it before any InitFont* method or
		/// controls get the menu-font defaults. The wizard and its OrientationPanelFont must not be
		/// null, or the Equals check throws. The new fonts replace the old ones without disposing
		/// them.
		/// </summary>
		public static void CreateFonts(WizardForm wizard)
		{
			EnvironmentFont = wizard.EnvironmentFont;
			fontRegular = new Font(EnvironmentFont, FontStyle.Regular);
			fontItalic = new Font(EnvironmentFont, FontStyle.Italic);
			fontBold = new Font(EnvironmentFont, FontStyle.Bold);
			fontUnderline = new Font(EnvironmentFont, FontStyle.Underline);
			
			// When the panel font equals the environment font, the four panel fonts are the ones
			// just built above.
			if (!wizard.OrientationPanelFont.Equals(EnvironmentFont))
			{
				// The host's Font instance is stored as it is, so the regular panel font is shared
				// with the wizard, not a new Font.
				orientationPanelFontRegular = wizard.OrientationPanelFont;
				orientationPanelFontItalic = new Font(wizard.OrientationPanelFont, FontStyle.Italic);
				orientationPanelFontBold = new Font(wizard.OrientationPanelFont, FontStyle.Bold);
				orientationPanelFontUnderline = new Font(wizard.OrientationPanelFont, FontStyle.Underline);
			}
			else
			{
				orientationPanelFontRegular = fontRegular;
				orientationPanelFontItalic = fontItalic;
				orientationPanelFontBold = fontBold;
				orientationPanelFontUnderline = fontUnderline;
			}
		}
		
		/// <summary>
		/// Regular Font.
		/// </summary>
		public static Font FontRegular
		{
			get
			{
				return fontRegular;
			}
		}

		/// <summary>
		/// Italic Font.
		/// </summary>
		public static Font FontItalic
		{
			get
			{
				return fontItalic;
			}
		}

		/// <summary>
		/// Bold Font.
		/// </summary>
		public static Font FontBold
		{
			get
			{
				return fontBold;
			}
		}

		/// <summary>
		/// UnderLined Font.
		/// </summary>
		public static Font FontUnderlined
		{
			get
			{
				return fontUnderline;
			}
		}

		/// <summary>
		/// OrientationPanel.Step controls get the panel font, and every other control gets the
		/// general font. The same rule holds for the italic, bold and underlined variants below.
		/// </summary>
		public static void InitFontRegular(Control ctrl)
		{
			if (ctrl is OrientationPanel.Step)
			{
				ctrl.Font = orientationPanelFontRegular;
			}
			else
			{
				ctrl.Font = fontRegular;
			}	
		}

		public static void InitFontItalic(Control ctrl)
		{
			if (ctrl is OrientationPanel.Step)
			{
				ctrl.Font = orientationPanelFontItalic;
			}
			else
			{
				ctrl.Font = fontItalic;
			}
		}

		public static void InitFontBold(Control ctrl)
		{
			if (ctrl is OrientationPanel.Step)
			{
				ctrl.Font = orientationPanelFontBold;
			}
			else
			{
				ctrl.Font = fontBold;
			}	
		}

		public static void InitFontUnderlined(Control ctrl)
		{
			if (ctrl is OrientationPanel.Step)
			{
				ctrl.Font = orientationPanelFontUnderline;
			}
			else
			{
				ctrl.Font = fontUnderline;
			}
		}


		#endregion // Font Settings

	}

	#endregion // WizardSettings

	#region Public Enums

	public enum ButtonType
	{
		Previous,
		Next,
		Finish,
		Cancel
	}

	/// <summary>
	/// Controls whether the steps in the OrientationPanel are enabled automatically, all enabled,
	/// all disabled, or enabled as they are reached (HistoryNavigationEnabled).
	/// </summary>
	public enum OrientationPanelStepMode
	{
		Automatic,
		AllEnabled,
		AllDisabled,
		HistoryNavigationEnabled
	} 

	/// <summary>
	/// defines how the Steps of the OrientationPanel are drawn
	/// </summary>
	public enum OrientationPanelTabStyle
	{
		Squared,
		Curved
	}

	/// <summary>
	/// defines whether the Title of a Step shall be displayed with or without its number.
	/// </summary>
	public enum TitleType
	{
		/// <summary>
		/// None shows the title alone, Number adds the step number, and NumberOfN also shows the
		/// total.
		/// </summary>
		None,
		Number,
		NumberOfN
	}

	/// <summary>
	/// defines Linkstyle
	/// </summary>
	public enum OrientationPanelLinkStyle
	{
		None,
		Underline,
		HoverUnderline,
		Bold,
		HoverBold
	} 
	#endregion // Public Enums

}
