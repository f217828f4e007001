using Microsoft.AspNetCore.OData.Query;

namespace ZalreZa.Helpers
{
    /// <summary>
    /// Written for this build (no file held it): the query attribute every OData controller action
    /// carries. It applies the standard $filter/$select/$orderby/$top/$count/$expand handling with
    /// the PageSize the action gives.
    /// </summary>
    public class CustomEnableQueryAttribute : EnableQueryAttribute
    {
    }
}
