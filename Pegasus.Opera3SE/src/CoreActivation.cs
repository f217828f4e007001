using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE
{
	/// <summary>
	/// This is an internal class that should not be referenced
	/// by code that is not shipped with Opera3SE. 
	/// </summary>
	class CoreActivation : MarshalByRefObject, ICoreActivation
	{
		/// <summary>
		/// collect countables
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, int> GetCountables()
		{
			// Copying into a new dictionary gives the caller its own instance, so changes on the
			// caller's side never reach the configuration's collection.
			var resultAlias = ConfigurationManager.GetActivationCountables();
			if (resultAlias != null)
			{
				return new Dictionary<string, int>(resultAlias);
			}

			// A null result from configuration becomes an empty dictionary, so callers never
			// receive null.
			return new Dictionary<string, int>();
		}

		/// <summary>
		/// collect dates
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, DateTime> GetDates()
		{
			var resultAlias = ConfigurationManager.GetActivationDates();
			if (resultAlias != null)
			{
				return new Dictionary<string, DateTime>(resultAlias);
			}

			return new Dictionary<string, DateTime>();
		}

		/// <summary>
		/// collect descriptives
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, string> GetDescriptives()
		{
			var resultAlias = ConfigurationManager.GetActivationDescriptives();
			if (resultAlias != null)
			{
				return new Dictionary<string, string>(resultAlias);
			}

			return new Dictionary<string, string>();
		}

		/// <summary>
		/// collect flags
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, bool> GetFlags()
		{
			var resultAlias = ConfigurationManager.GetActivationFlags();
			if (resultAlias != null)
			{
				return new Dictionary<string, bool>(resultAlias);
			}

			return new Dictionary<string, bool>();
		}

		/// <summary>
		/// Returning null gives this remoted object an unlimited lease, so it is not collected
		/// while a client still holds a proxy.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
