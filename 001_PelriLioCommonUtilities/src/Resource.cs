using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.IO;

namespace PelriLio.Common.Utilities
{
	/// <summary>
	/// Class used to fetch resrouces from compiled assemblies (.dll or .exe).
	/// </summary>
	sealed class Resource
	{
		//Single instance of the object, this get's created when this object get's created
		//by the CLR.
		private static Resource internalResource = new Resource();

		//Build the name for the resource file, if we where to localize.
		string ResourceFileName = string.Concat(".",CultureInfo.CurrentCulture.ToString());
		/// <summary>
		/// Set once in the private constructor. The base name is the namespace, a dot and the
		/// culture at start-up, e.g. "PelriLio.Common.Utilities.en-US".
		/// </summary>
		ResourceManager resourceMgr = null;

		/// <summary>
		/// Default private constructor.  This is neccessary since we are utilizing the static instance paradigm.
		/// </summary>
		private Resource()
		{
			//Typical preffered location of the resource is in a Resource directoy, you'll need
			//to modify this accordingly.
			resourceMgr = new ResourceManager
				(this.GetType().Namespace + ResourceFileName, Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Get's the current instance of this object, if there is not on than the CLR creates it.
		/// </summary>
		public static Resource ResourceManager
		{
			get
			{
				// The static initializer creates the instance before first access, so all callers
				// share one ResourceManager.
				return internalResource;
			}
		}

		/// <summary>
		/// Get's the resource depending on the key passed in.
		/// </summary>
		public string this [string key] 
		{
			get
			{
				// Lookup uses CurrentCulture at call time, while FormatMessage formats with
				// CurrentUICulture, and the two can differ.
				return resourceMgr.GetString(key, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Get's the Stream object contained with a resource.
		/// </summary>
		/// <param name="name">The name of the resource within the assembly.</param>
		/// <returns>A Stream object containing the contents of the resource.</returns>
		public Stream GetStream(string name)
		{
			//Typical preffered location of the resource, you'll need
			//to modify this accordingly.
			Assembly thisExe = Assembly.GetExecutingAssembly();
			// Manifest names are namespace-qualified, so "logo.ico" is looked up as
			// "PelriLio.Common.Utilities.logo.ico". Null comes back when absent.
			return thisExe.GetManifestResourceStream(this.GetType().Namespace + "." + name);
		}

		/// <summary>
		/// Will format any message based on the passed in key.  You must use the correct format characters for this to 
		/// work properly.
		/// </summary>
		/// <param name="key">The message to format.</param>
		/// <param name="format">Any variable that need to be to formatted in the message.</param>
		/// <returns>The formatted message.</returns>
		public string FormatMessage(string key, params object[] format)
		{
			// If the key is not found, this[key] yields null and string.Format throws
			// ArgumentNullException.
			return string.Format(CultureInfo.CurrentUICulture, this[key],format);
		}
	}
}
