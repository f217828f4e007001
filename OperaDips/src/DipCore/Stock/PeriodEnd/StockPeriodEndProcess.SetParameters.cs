/*
 * Reads the settings for a stock period-end run from the incoming message's named strings into
 * this class's properties, then logs every resulting value. Each setting is found by lower-casing
 * the item name and comparing it to a lower-case key, taking the first match. Required settings
 * throw when missing or empty. Optional numbers are set only when present. Optional dates are set
 * only when CheckDate accepts the text. A throw stops the method, so properties read before the
 * failing key keep their new values and later ones keep whatever they held.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {

        /// <summary>
        /// Fills the run's properties from MessageDetails.NamedStrings in a fixed order, stopping
        /// at the first missing required value or the first text that fails to parse.
        /// </summary>
        private void SetParameters()
        {
            LogTrace("Starting SetParameters().");

            // FirstOrDefault yields null when no item matches, which the next check treats like an
            // empty value; with duplicate names only the first item counts.
            var _targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "targetcompanyid").Select(x => x.ItemValue).FirstOrDefault();
            // An empty string is rejected the same way as a missing item, so a key sent with no
            // value still stops the run.
            if (string.IsNullOrEmpty(_targetCompanyId)) { throw new Exception("TargetCompanyId was not provided."); }
            TargetCompanyId = _targetCompanyId;

            var _targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "targetsystemid").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_targetSystemId)) { throw new Exception("TargetSystemId was not provided."); }
            // int.Parse throws FormatException on non-numeric text, so "12" becomes 12 but "abc"
            // or "1.5" ends the method here.
            TargetSystemId = int.Parse(_targetSystemId);

            var _systemDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "systemdate").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_systemDate)) { throw new Exception("SystemDate was not provided."); }
            // DateTime.Parse reads the text using the current culture's date format, so an
            // ambiguous day-month order is resolved by the machine's settings.
            SystemDate = DateTime.Parse(_systemDate);

            var _removeCompletedMovement = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removecompletedmovement").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removeCompletedMovement)) { throw new Exception("RemoveCompletedMovement was not provided."); }
            // bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace;
            // text such as "1" or "yes" throws FormatException after the presence check has
            // passed.
            RemoveCompletedMovement = bool.Parse(_removeCompletedMovement);

            var _removeMatchedGrns = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removematchedgrns").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removeMatchedGrns)) { throw new Exception("RemoveMatchedGrns was not provided."); }
            RemoveMatchedGrns = bool.Parse(_removeMatchedGrns);

            var _removeTraceableGrns = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removetraceablegrns").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removeTraceableGrns)) { throw new Exception("RemoveTraceableGrns was not provided."); }
            RemoveTraceableGrns = bool.Parse(_removeTraceableGrns);

            var _removeReturnedGrns = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removereturnedgrns").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removeReturnedGrns)) { throw new Exception("RemoveReturnedGrns was not provided."); }
            RemoveReturnedGrns = bool.Parse(_removeReturnedGrns);

            var _removeRtvsPickedFromGrn = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removertvspickedfromgrns").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removeRtvsPickedFromGrn)) { throw new Exception("RemoveRtvsPickedFromGrn was not provided."); }
            RemoveRtvsPickedFromGrn = bool.Parse(_removeRtvsPickedFromGrn);

            // Issues history has three settings: this required flag, the required zeroise flag and
            // an optional from/to pair read below.
            var _updateIssuesHistory = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "updateissueshistory").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_updateIssuesHistory)) { throw new Exception("UpdateIssuesHistory was not provided."); }
            UpdateIssuesHistory = bool.Parse(_updateIssuesHistory);

            var _zeroiseIssuesHistory = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "zeroiseissueshistory").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_zeroiseIssuesHistory)) { throw new Exception("ZeroiseIssuesHistory was not provided."); }
            ZeroiseIssuesHistory = bool.Parse(_zeroiseIssuesHistory);

            var _zeroiseIssuesHistoryFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "zeroiseissueshistoryfrom").Select(x => x.ItemValue).FirstOrDefault();
            // The from/to values are optional: when absent the property is left unchanged with no
            // exception, but a value that is present and not a whole number still throws.
            if (!string.IsNullOrEmpty(_zeroiseIssuesHistoryFrom)) { ZeroiseIssuesHistoryFrom = int.Parse(_zeroiseIssuesHistoryFrom); }

            var _zeroiseIssuesHistoryTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "zeroiseissueshistoryto").Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(_zeroiseIssuesHistoryTo)) { ZeroiseIssuesHistoryTo = int.Parse(_zeroiseIssuesHistoryTo); }

            // The stock and works-order removal flags below follow the same required-and-boolean
            // rule as the flags above.
            var _removeInactiveStockFromWarehouse = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removeinactivestockfromwarehouse").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removeInactiveStockFromWarehouse)) { throw new Exception("RemoveInactiveStockFromWarehouse was not provided."); }
            RemoveInactiveStockFromWarehouse = bool.Parse(_removeInactiveStockFromWarehouse);

            var _removeCompletedWorksOrder = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removecompletedworksorder").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removeCompletedWorksOrder)) { throw new Exception("RemoveCompletedWorksOrder was not provided."); }
            RemoveCompletedWorksOrder = bool.Parse(_removeCompletedWorksOrder);

            var _removePartCompletedWorksOrder = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "removepartcompletedworksorder").Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(_removePartCompletedWorksOrder)) { throw new Exception("RemovePartCompletedWorksOrder was not provided."); }
            RemovePartCompletedWorksOrder = bool.Parse(_removePartCompletedWorksOrder);

            var _keepTraceableFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "keeptraceablefrom").Select(x => x.ItemValue).FirstOrDefault();
            // The date is assigned only when CheckDate returns true; otherwise the property keeps
            // its earlier value and nothing is thrown.
            if (CheckDate(_keepTraceableFrom)) { KeepTraceableFrom = DateTime.Parse(_keepTraceableFrom); }

            var _keepHistoricalStkValuationAfter = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "keephistoricalstockvaluationafter").Select(x => x.ItemValue).FirstOrDefault();
            // One day is added after parsing, so a plain date with no time gives midnight at the
            // start of the following day, e.g. the 10th of a month becomes 00:00 on the 11th.
            if (CheckDate(_keepHistoricalStkValuationAfter)) { KeepHistoricalStkValuationAfter = DateTime.Parse(_keepHistoricalStkValuationAfter).AddDays(1); }

            var _stockTransactionFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "stocktransactionfrom").Select(x => x.ItemValue).FirstOrDefault();
            // Each range end is parsed on its own; nothing here checks that a From value is
            // earlier than its matching To value, or that both ends were supplied.
            if (CheckDate(_stockTransactionFrom)) { StockTransactionFrom = DateTime.Parse(_stockTransactionFrom); }

            var _stockTransactionTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "stocktransactionto").Select(x => x.ItemValue).FirstOrDefault();
            if (CheckDate(_stockTransactionTo)) { StockTransactionTo = DateTime.Parse(_stockTransactionTo); }

            var _grnTransactionFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "grntransactionfrom").Select(x => x.ItemValue).FirstOrDefault();
            if (CheckDate(_grnTransactionFrom)) { GrnTransactionFrom = DateTime.Parse(_grnTransactionFrom); }

            var _grnTransactionTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "grntransactionto").Select(x => x.ItemValue).FirstOrDefault();
            if (CheckDate(_grnTransactionTo)) { GrnTransactionTo = DateTime.Parse(_grnTransactionTo); }

            var _rtvTransactionFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "rtvtransactionfrom").Select(x => x.ItemValue).FirstOrDefault();
            if (CheckDate(_rtvTransactionFrom)) { RtvTransactionFrom = DateTime.Parse(_rtvTransactionFrom); }

            var _rtvTransactionTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "rtvtransactionto").Select(x => x.ItemValue).FirstOrDefault();
            if (CheckDate(_rtvTransactionTo)) { RtvTransactionTo = DateTime.Parse(_rtvTransactionTo); }

            var _worksOrderTransactionFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "worksordertransactionfrom").Select(x => x.ItemValue).FirstOrDefault();
            if (CheckDate(_worksOrderTransactionFrom)) { WorksOrderTransactionFrom = DateTime.Parse(_worksOrderTransactionFrom); }

            var _worksOrderTransactionTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "worksordertransactionto").Select(x => x.ItemValue).FirstOrDefault();
            if (CheckDate(_worksOrderTransactionTo)) { WorksOrderTransactionTo = DateTime.Parse(_worksOrderTransactionTo); }

            // "InputBy".ToLower() evaluates to "inputby", so this lookup matches item names the
            // same way as the lower-case literals above.
            var _inputBy = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // InputBy is checked last, so a message missing it has already had every earlier
            // property assigned before this exception is thrown.
            if (string.IsNullOrEmpty(_inputBy)) { throw new Exception("InputBy was not provided."); }
            InputBy = _inputBy;

            // Optional values that were absent or rejected still appear in this line, showing
            // whatever value the property held before the method ran.
            LogInfo($"Initialised {ProcessName} Parameters were TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, SystemDate = {SystemDate}, RemoveCompletedMovement = {RemoveCompletedMovement}, RemoveMatchedGRNs = {RemoveMatchedGrns}, RemoveTraceableGRNs = {RemoveTraceableGrns}, RemoveReturnedGRNs = {RemoveReturnedGrns}, RemoveRTVsPickedFromGRN = {RemoveRtvsPickedFromGrn}, UpdateIssuesHistory = {UpdateIssuesHistory}, ZeroiseIssuesHistory = {ZeroiseIssuesHistory}, ZeroiseIssuesHistoryFrom = {ZeroiseIssuesHistoryFrom}, ZeroiseIssuesHistoryTo = {ZeroiseIssuesHistoryTo}, RemoveInactiveStockFromWarehouse = {RemoveInactiveStockFromWarehouse}, RemoveCompletedWorksOrder = {RemoveCompletedWorksOrder}, RemovePartCompletedWorksOrder = {RemovePartCompletedWorksOrder}, KeepTraceableFrom = {KeepTraceableFrom}, KeepHistoricalStkValuationAfter = {KeepHistoricalStkValuationAfter}, StockTransactionFrom = {StockTransactionFrom}, StockTransactionTo = {StockTransactionTo}, GRNTransactionRangeFrom = {GrnTransactionFrom}, GRNTransactionRangeTo = {GrnTransactionTo}, RTVTransactionRangeFrom = {RtvTransactionFrom}, RTVTransactionRangeTo = {RtvTransactionTo}, WorksOrderTransactionFrom = {WorksOrderTransactionFrom}, WorksOrderTransactionTo = {WorksOrderTransactionTo}, InputBy = {InputBy}.");
        }
    }
}
