using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.EF;

namespace Pegasus.Opera3SE.Configuration
{
	/// <summary>
	/// Areas into which files can be written.
	/// </summary>
	internal class FileAreas
	{
		/// <summary>
		/// Return the most appropriate area for the file
		/// </summary>
		/// <param name="area">Area e.g. Reports</param>
		/// <param name="systemNumber">System Number e.g. 6</param>
		/// <param name="companyCode">Company Code e.g. 03</param>
		/// <param name="forceReportLocation">Force location for reports e.g. Reports>Standard</param>
		/// <returns>Path(s)</returns>
		internal List<string> GetAreaPath(string area, int? systemNumber, string companyCode, string forceReportLocation = null)
		{
			List<string> res = new List<string>();
			switch (area)
			{
				// Company area of S5
				case "Company":
					// The cast throws when systemNumber is null, so the Company, Common and forced
					// Company report areas need a system number.
					res.Add(GetDataRepositoryCompanyPath((int)systemNumber, companyCode));
					break;
				// Common area of S5
				case "Common":
					res.Add(GetDataRepositoryCommonPath((int)systemNumber, companyCode));
					break;
				// Data Dictionary
				case "DataDict":
					res.Add(GetModelLivePath("ClientSupportFiles"));
					break;
				// Reports, Labels or RepMisc
				case "Reports" : case "Labels": case "RepMisc":
					// A forced location gives exactly one path; an unrecognised value gives an
					// empty list.
					if (forceReportLocation != null)
					{
						// Report and label designs
						switch (forceReportLocation)
						{
							case "Standard":
								res.Add(GetProgramsPath("ReportDefinitions"));
								break;
							case "Custom":
								res.Add(GetFixedDataPath("ReportDefinitions"));
								break;
							case "Company":
								res.Add(Path.Combine(GetDataRepositoryCompanyPath((int)systemNumber, companyCode), "ReportDefinitions"));
								break;
						}
					}
					else
					{
						// Designs saved by Opera3 data entry
						if (systemNumber != null && !string.IsNullOrEmpty(companyCode))
						{
							res.Add(Path.Combine(GetDataRepositoryCompanyPath((int)systemNumber, companyCode), "ReportDefinitions"));
						}
						// Custom reports
						res.Add(GetFixedDataPath("ReportDefinitions"));
						// Standard Reports
						res.Add(GetProgramsPath("ModelLive", "ReportDefinitions"));
						// Fall back further to installation - assume it's a fully fledged Opera/HOA/.NET installation
						res.Add(GetProgramsPath("ReportDefinitions"));
					}
					break;
				// Non-reserved area not associated with an S5 table or style
				case "Free":
					// The Free area returns the fixed path "X" and does not look up any folder.
					res.Add("X");
					break;
			}
			return res;
		}

		/// <summary>
		/// Returns the company's data folder from its repository row.
		/// </summary>
		private string GetDataRepositoryCompanyPath(int systemNumber, string companyCode)
		{
			string path = string.Empty;
			// Keys are "C", the system number padded to two digits, then the company code: system
			// 6, company "03" gives "C0603".
			string keys = string.Format("C{0:00}{1}", systemNumber, companyCode);
			using (ServiceCoreContext cont = EFManager.GetServiceCoreContext())
			{
				DataRepository dr = cont.DataRepositories.Where(r => r.Purpose == "OperaCompany" && r.Keys == keys).FirstOrDefault();
				if (dr != null)
				{
					path = dr.Path;
				}
			}
			// An empty string is returned when no company row matches, so the caller gets a path
			// entry rather than none.
			return path;
		}

		/// <summary>
		/// Returns the Common folder from the same company row, not a separate record.
		/// </summary>
		private string GetDataRepositoryCommonPath(int systemNumber, string companyCode)
		{
			string path = string.Empty;
			string keys = string.Format("C{0:00}{1}", systemNumber, companyCode);
			using (ServiceCoreContext cont = EFManager.GetServiceCoreContext())
			{
				DataRepository dr = cont.DataRepositories.Where(r => r.Purpose == "OperaCompany" && r.Keys == keys).FirstOrDefault();
				if (dr != null)
				{
					path = dr.Common;
				}
			}
			return path;
		}

		private string GetModelLivePath(string subDir)
		{
            string path = Path.Combine(Utils.GetEXEDirectory(), "ModelLive", subDir);
            return path;
		}

		private string GetProgramsPath(string subDir, string furtherSubDir = null)
		{
			string path = Path.Combine(Utils.GetEXEDirectory(), subDir);
			if (furtherSubDir != null)
				path = Path.Combine(path, furtherSubDir);
			return path;
		}

		private string GetFixedDataPath(string subdir)
		{
            string path = Path.Combine(ConfigurationManager.Opera.GetFixedDataPath(), subdir);
			return path;
		}
	}
}
