/*
 * Contract giving physical table names and EDM models, split into company and system scopes.
 */
using Microsoft.OData.Edm;

namespace ZalreZa.Helpers
{
    public interface IZenraLin
    {
      public List<string> AllCompanyTablePhysicalNames();
      public List<string> AllSystemTablePhysicalNames();
      public IEdmModel GetEdmModelForCompany();
      public IEdmModel GetEdmModelForSystem();
    }
}
