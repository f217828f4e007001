/*
 * Swagger parameter filter that puts example values on the __systemid and __companyid parameters,
 * taken from one two-character setting, so the generated UI is pre-filled for one system and
 * company.
 */
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;

namespace DataConnector
{
    internal class DemoCompanyParameterFilter : IParameterFilter
    {
        private string? _defaultSystem;
        private string? _defaultCompany;
        /// <summary>
        /// The first character becomes the system example and the second the company example, so
        /// "AB" gives system "A" and company "B"; any other length, including empty, throws.
        /// </summary>
        public DemoCompanyParameterFilter(string defaultSysCo)
        {
            if ( !String.IsNullOrEmpty(defaultSysCo) 
                 && defaultSysCo.Length == 2 ) {
                _defaultSystem = defaultSysCo.Substring(0,1);
                _defaultCompany = defaultSysCo.Substring(1,1);
            } else {
                throw new ArgumentException("defaultSysCo parameter must be 2 characters long");
            }
        }

        public void Apply(OpenApiParameter parameter, ParameterFilterContext context)
        {
            if (!String.IsNullOrEmpty(_defaultCompany)) {
                switch (parameter.Name)
                {
                    case "__systemid":
                        parameter.Example = new OpenApiString(_defaultSystem);
                        break;
                    case "__companyid":
                        parameter.Example = new OpenApiString(_defaultCompany);
                        break;
                }
            }
        }
    }
}
