using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Data.SqlClient;

using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipUtils;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal
{
	/// <summary>
	/// Keeps the state of one posting run in its properties: the options model, the current period
	/// model, the account snapshot and three update flags. None of them is reset except by calling
	/// PrepareNominalPosting again. LogTrace, used by every method, is called unqualified and is
	/// not declared here, so it comes from DipCoreBase.
	/// </summary>
	public class NominalProcessBase : DipCoreBase
    {

		#region CONSTANTS

		protected const int DefaultJournalNumber = 99999999;

		#endregion

		#region PROTECTED FIELDS/ PROPERTIES

		protected string JournalMemo => "\u00FF<<JOURNAL_DATA_ONLY>>\u00FF";

		/// <summary>
		/// Filled by PrepareNominalPosting and, when still null, by GetYearCalendarModel without
		/// period control. GetNominalNextPeriodStartDate and GetNominalCurrentPeriodModel throw
		/// when it is null, while TidyNominalTransactionAndDetails and IsOpaYearExistsInCalendar
		/// read it without any check.
		/// </summary>
		protected NominalOptionsModel NominalOptions { get; set; }

		/// <summary>
		/// Built once by PrepareNominalPosting from the options.
		/// ValidateSystemDateInCurrentNominalPeriod reads its dates without a null check, so that
		/// method needs this property set beforehand.
		/// </summary>
		protected NominalCurrentPeriodModel NominalCurrentPeriodModel { get; set; }

        /// <summary>
        /// Filled by PrepareNominalPosting. The helper methods below take their account list as a
        /// parameter instead of reading this property, so the caller decides which list they
        /// search.
        /// </summary>
        protected List<NominalAccountModel> NominalAccountModelList { get; set; }

        /// <summary>
        /// Each flag gates one family of updates in CreateNominalTransaction; this one gates
        /// UpdateNominalAccount. The transaction row itself is written whatever the flags say.
        /// </summary>
        protected bool RunUpdateNominalAccount { get; set; }
        /// <summary>
        /// Gates UpdateNominalHistory, which under period control runs for any period flag once a
        /// posting reaches it.
        /// </summary>
        protected bool RunUpdateNominalHistory { get; set; }
        /// <summary>
        /// Gates the type and the subtype updates together; the code never runs one of the two
        /// without the other.
        /// </summary>
        protected bool RunUpdateNominalTypes { get; set; }

        #endregion

        #region PUBLIC METHODS 

        /// <summary>
        /// Must run before any posting. It sets which balances later postings update and loads the
        /// options, the current period and an untracked snapshot of all accounts.
        /// </summary>
        public void PrepareNominalPosting(CompanyDatabase companyContext, bool updateNominalAccount, bool updateNominalHistory, bool updateNominalTypes)
        {
			LogTrace($"Starting {nameof(PrepareNominalPosting)}().");

			if (companyContext == null)
            {
                throw new Exception("Company Context must not be null.");
            }

            // The flags are stored before the options are loaded, so if loading throws below, the
            // new flag values are already in place on the instance.
            RunUpdateNominalAccount = updateNominalAccount;
            RunUpdateNominalHistory = updateNominalHistory;
            RunUpdateNominalTypes = updateNominalTypes;

            // Options must be loaded first, because the current period model reads them and throws
            // when they are missing.
            NominalOptions = BuildNominalOptionsModel(companyContext);
            // Besides the start and end dates, this copies the options year and period number into
            // CurrentYear and CurrentPeriod of the model.
            NominalCurrentPeriodModel = GetNominalCurrentPeriodModel();

			// The snapshot is read without tracking. Later changes to accounts in this run are not
			// reflected in it.
			NominalAccountModelList = (from n in companyContext.NominalAccounts.AsNoTracking()
									   select new NominalAccountModel
                                       {
										   // Names differ between entity and model:
										   // DistributionAccount becomes ReDistributeAccount and
										   // CurrencyCode becomes ForeignCurrencyCode, which
										   // BuildRedistributionModel and IsAccountForeignCurrency
										   // then read under the new names.
										   AccountCode = n.NominalAccountCode,
										   CostCentreCode = n.CostCentreCode,
										   ReDistributeAccount = n.DistributionAccount,
										   SubTypeCode = n.SubtypeCode,
										   SummaryTransfer = n.SummaryTransfer,
										   TypeCode = n.TypeCode,
										   ForeignCurrencyCode = n.CurrencyCode,
										   RecordStatus = n.RecordStatus

									   }).ToList();

			LogTrace($"Finished {nameof(PrepareNominalPosting)}().");
		}

        /// <summary>
        /// Writes one transaction row and then updates the account, history and type balances that
        /// the run flags allow. A zero value writes nothing at all.
        /// </summary>
        protected virtual void CreateNominalTransaction(CompanyDatabase companyContext, NominalPostingModel nominalPostingModel)
        {
			// Only the context is checked. A null posting model fails with a
			// NullReferenceException at the value test below instead of this message.
			if (companyContext == null )
            {
                throw new Exception("Company Context must not be null.");
            }

			// The test is an exact decimal comparison, and decimal equality ignores scale, so 0,
			// 0.00 and 0.0000 are all skipped, while 0.001 is posted in full and goes on to the
			// balance updates below.
			if (nominalPostingModel.TransferValue != 0.00M)
			{
                // The entity is built with the context and two flags, and each save is immediately
                // followed by a detach. The row is therefore never updated through this context
                // again.
                var newNominalTransaction = new NominalTransaction(companyContext, true, true)
                {
                    NominalAccountCode = nominalPostingModel.AccountCode,  
                    ByDistribution = nominalPostingModel.IsRedistribute,
                    Comment = nominalPostingModel.Comment.TakeLeft(50),
                    Consolidated = nominalPostingModel.IsConsolidated,
                    CostCentreCode = nominalPostingModel.CostCentreCode, 
                    CurrencyCode = nominalPostingModel.CurrencyCode,
                    EntryDate = nominalPostingModel.EntryDate,
                    ExchangeRate = nominalPostingModel.ExchangeRate,
                    ForeignCurrencyDecimals = nominalPostingModel.ForeignCurrencyDecimals,
                    ForeignCurrencyMultiply = nominalPostingModel.ForeignCurrencyMultiply,
                    ForeignValue = nominalPostingModel.ForeignValue,
                    InputBy = nominalPostingModel.InputBy,
                    ItemDescription = nominalPostingModel.ItemDescription,
                    JournalNumber = nominalPostingModel.JournalId,
                    LedgerTransactionType = nominalPostingModel.LedgerTransactionType,
                    NominalDepartmentCode = nominalPostingModel.NominalDepartmentCode,
                    NominalProjectCode = nominalPostingModel.NominalProjectCode,
                    Period = nominalPostingModel.TransactionPeriod,
                    PeriodPostedToIndicator = nominalPostingModel.PostToPeriod,
                    PostingGroup = nominalPostingModel.PostingGroup,
                    PostingId = nominalPostingModel.PostingId,
                    PrevYearTransaction = nominalPostingModel.IsPreviousYearTransaction,
                    Rectification = nominalPostingModel.Rectification,
                    RectifiedJournalNumber = nominalPostingModel.RectificationJournalNumber,
                    RecurringJournal = nominalPostingModel.IsRecurringJournal,
                    Reference = nominalPostingModel.Reference,
                    ReversingJournal = nominalPostingModel.IsReversingJournal,
                    SourceCompany = nominalPostingModel.SourceCompany,
                    SourceJournalId = nominalPostingModel.SourceJournalId,
                    SubtypeCode = nominalPostingModel.AccountSubTypeCode,
                    TransReference = nominalPostingModel.TransactionReference.TakeLeft(50),
                    TransType = nominalPostingModel.TransferType,
                    TypeCode = nominalPostingModel.AccountTypeCode, 
                    Value = nominalPostingModel.TransferValue,
                    VatAnalysis = nominalPostingModel.VatAnalysis,
                    Year = nominalPostingModel.TransactionYear,
                    RecordCreationDate = DateTime.Now,
                    RecordLastModifiedDate = DateTime.Now,
                };

				LogTrace($"Creating new ntran. Nominal Posting Model {nominalPostingModel.ToString()}.");

				// The insert is saved here, before any balance work. If a balance update further
				// down throws, this row has already gone through DipUtil.SaveChanges and stays
				// written through this context.
				companyContext.NominalTransactions.Add(newNominalTransaction);
                DipUtil.SaveChanges(companyContext);
                // Detaching keeps the context from growing with every posted line during large
                // transfers.
                companyContext.Entry(newNominalTransaction).State = EntityState.Detached;

                newNominalTransaction = null;

                // Non-distribution postings always update account and history. Distribution
                // postings do so only when a cost centre is present, so a distribution line with
                // an empty cost centre only touches type balances.
                if (!nominalPostingModel.IsRedistribute)
                {
                    // OpaInUse and PeriodPostFlag come from the posting model, not from this
                    // instance, so each posting carries its own period-control setting and flag.
                    if (nominalPostingModel.OpaInUse)
                    {
                        // With period control in use, account balances move only while the period
                        // flag is below comp. History is updated for any period flag.
                        if (nominalPostingModel.PeriodPostFlag < PeriodPostStatus.comp)
                        {
							// The three period flags passed along decide which to-date and
							// previous-year totals move, while TransactionPeriod picks the
							// per-period balance column; for example period 4 selects the columns
							// whose names end in 4.
							if (RunUpdateNominalAccount)
								UpdateNominalAccount(companyContext, nominalPostingModel.AccountCode, nominalPostingModel.CostCentreCode,
                                nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue, nominalPostingModel.IsCreditAccount,
                                nominalPostingModel.IsForeignCurrency, nominalPostingModel.IsForeignCreditAccount,
                                nominalPostingModel.IsPostingToCurrentYear, nominalPostingModel.IsPostingToCurrentPeriod,
                                nominalPostingModel.IsPostingToPreviousPeriod, nominalPostingModel.TransactionPeriod);
                        }

						// History rows are keyed by account, cost centre, year, period, type,
						// subtype, department and project, so the same account posted with a
						// different project builds up a separate history row.
						if (RunUpdateNominalHistory)
							UpdateNominalHistory(companyContext, nominalPostingModel.AccountCode,
                            nominalPostingModel.CostCentreCode, nominalPostingModel.TransactionYear, nominalPostingModel.TransactionPeriod, nominalPostingModel.AccountTypeCode,
                            nominalPostingModel.AccountSubTypeCode,
                            nominalPostingModel.NominalDepartmentCode, nominalPostingModel.NominalProjectCode,
                            nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue,
                            nominalPostingModel.IsForeignCurrency);
                    }
                    else
                    {
						// Without period control the period flag is not consulted, so account and
						// history update for every non-distribution posting that the run flags
						// allow.
						if (RunUpdateNominalAccount)
							UpdateNominalAccount(companyContext, nominalPostingModel.AccountCode, nominalPostingModel.CostCentreCode,
                            nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue, nominalPostingModel.IsCreditAccount,
                            nominalPostingModel.IsForeignCurrency, nominalPostingModel.IsForeignCreditAccount,
                            nominalPostingModel.IsPostingToCurrentYear, nominalPostingModel.IsPostingToCurrentPeriod,
                            nominalPostingModel.IsPostingToPreviousPeriod, nominalPostingModel.TransactionPeriod);

						if (RunUpdateNominalHistory)
							UpdateNominalHistory(companyContext, nominalPostingModel.AccountCode,
                            nominalPostingModel.CostCentreCode, nominalPostingModel.TransactionYear, nominalPostingModel.TransactionPeriod,
                            nominalPostingModel.AccountTypeCode,
                            nominalPostingModel.AccountSubTypeCode,
                            nominalPostingModel.NominalDepartmentCode, nominalPostingModel.NominalProjectCode,
                            nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue,
                            nominalPostingModel.IsForeignCurrency);
                    }
                }
                else if (nominalPostingModel.CostCentreCode != string.Empty)
                {
                    // The test above compares only against the empty string, so a null or
                    // all-space cost centre still reaches this branch and is passed on to the
                    // lookups as given.
                    if (nominalPostingModel.OpaInUse)
                    {
                        // The same period-flag rule as in the non-distribution branch applies
                        // here: account columns move only below comp, history moves for any flag.
                        if (nominalPostingModel.PeriodPostFlag < PeriodPostStatus.comp)
                        {
							// The account update is keyed on this line's own cost centre, so a
							// distribution spread over several cost centres moves one account row
							// per posted line.
							if (RunUpdateNominalAccount)
								UpdateNominalAccount(companyContext, nominalPostingModel.AccountCode, nominalPostingModel.CostCentreCode,
                                nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue, nominalPostingModel.IsCreditAccount,
                                nominalPostingModel.IsForeignCurrency, nominalPostingModel.IsForeignCreditAccount,
                                nominalPostingModel.IsPostingToCurrentYear, nominalPostingModel.IsPostingToCurrentPeriod,
                                nominalPostingModel.IsPostingToPreviousPeriod, nominalPostingModel.TransactionPeriod);
                        }

						if (RunUpdateNominalHistory)
							UpdateNominalHistory(companyContext, nominalPostingModel.AccountCode,
                            nominalPostingModel.CostCentreCode, nominalPostingModel.TransactionYear, nominalPostingModel.TransactionPeriod,
                            nominalPostingModel.AccountTypeCode,
                            nominalPostingModel.AccountSubTypeCode,
                            nominalPostingModel.NominalDepartmentCode, nominalPostingModel.NominalProjectCode,
                            nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue,
                            nominalPostingModel.IsForeignCurrency);
                    }
                    else
                    {
						// Without period control, distribution lines with a cost centre update
						// account and history exactly as non-distribution lines do.
						if (RunUpdateNominalAccount)
							UpdateNominalAccount(companyContext, nominalPostingModel.AccountCode, nominalPostingModel.CostCentreCode,
                            nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue, nominalPostingModel.IsCreditAccount,
                            nominalPostingModel.IsForeignCurrency, nominalPostingModel.IsForeignCreditAccount,
                            nominalPostingModel.IsPostingToCurrentYear, nominalPostingModel.IsPostingToCurrentPeriod,
                            nominalPostingModel.IsPostingToPreviousPeriod, nominalPostingModel.TransactionPeriod);

						if (RunUpdateNominalHistory)
							UpdateNominalHistory(companyContext, nominalPostingModel.AccountCode,
                            nominalPostingModel.CostCentreCode, nominalPostingModel.TransactionYear, nominalPostingModel.TransactionPeriod,
                            nominalPostingModel.AccountTypeCode,
                            nominalPostingModel.AccountSubTypeCode,
                            nominalPostingModel.NominalDepartmentCode, nominalPostingModel.NominalProjectCode,
                            nominalPostingModel.TransferValue, nominalPostingModel.ForeignValue,
                            nominalPostingModel.IsForeignCurrency);
                    }
                }

                // With period control in use, type and subtype balances move only for year or
                // current period postings. Without it, they always move.
                if (nominalPostingModel.OpaInUse)
                {
                    // Any other flag value leaves type and subtype balances untouched, even though
                    // the transaction row and, under period control, the history row have already
                    // been written for this posting.
                    if (nominalPostingModel.PeriodPostFlag == PeriodPostStatus.year || nominalPostingModel.PeriodPostFlag == PeriodPostStatus.current)
                    {
                        // Distribution postings credit the distribution account's type and
                        // subtype, not the posting account's own type and subtype.
                        if (nominalPostingModel.IsRedistribute)
                        {
							// UpdateNominalType and UpdateNominalSubType save separately, so if
							// the subtype update throws, the type balance has already been changed
							// and saved.
							if (RunUpdateNominalTypes)
							{
								// The distribution type code is passed to both calls, so the
								// subtype lookup pairs it with the distribution subtype code
								// rather than with the posting's own type.
								UpdateNominalType(companyContext, nominalPostingModel.DistributeAccountTypeCode, nominalPostingModel.TransferValue);
								UpdateNominalSubType(companyContext, nominalPostingModel.DistributeAccountTypeCode, nominalPostingModel.DistributeAccountSubTypeCode, nominalPostingModel.TransferValue);
							}
                        }
                        else
                        {
							if (RunUpdateNominalTypes)
							{
								// For ordinary postings the posting account's own type and subtype
								// codes are used, taken from the posting model rather than from
								// the account snapshot.
								UpdateNominalType(companyContext, nominalPostingModel.AccountTypeCode, nominalPostingModel.TransferValue);
								UpdateNominalSubType(companyContext, nominalPostingModel.AccountTypeCode, nominalPostingModel.AccountSubTypeCode, nominalPostingModel.TransferValue);
							}
						}
                    }
                }
                else // Opa is off
                {
                    // Without period control the choice between distribution codes and own codes
                    // is the same as above; only the period flag test is absent.
                    if (nominalPostingModel.IsRedistribute)
                    {
						if (RunUpdateNominalTypes)
						{
							UpdateNominalType(companyContext, nominalPostingModel.DistributeAccountTypeCode, nominalPostingModel.TransferValue);
							UpdateNominalSubType(companyContext, nominalPostingModel.DistributeAccountTypeCode, nominalPostingModel.DistributeAccountSubTypeCode, nominalPostingModel.TransferValue);
						}
					}
                    else
                    {
						if (RunUpdateNominalTypes)
						{
							UpdateNominalType(companyContext, nominalPostingModel.AccountTypeCode, nominalPostingModel.TransferValue);
							UpdateNominalSubType(companyContext, nominalPostingModel.AccountTypeCode, nominalPostingModel.AccountSubTypeCode, nominalPostingModel.TransferValue);
						}
					}
                }
            }
        }

        /// <summary>
        /// Adds the value to every type row with this code. Duplicated codes are all moved. No
        /// matching row means no change and no error.
        /// </summary>
        private void UpdateNominalType(CompanyDatabase companyContext, string accountType, decimal transferValue)
        {
			LogTrace($"Starting {nameof(UpdateNominalType)}. accountType={accountType}, transferValue={transferValue}.");

			// Matching is on TypeCode alone. The rows come back tracked, and the new balance is
			// the loaded balance plus transferValue, so a stored 250 with a transfer of -40
			// becomes 210.
			List<NominalType> lstNominalType = companyContext.NominalTypes.Where(t => t.TypeCode == accountType).ToList();
            if (lstNominalType.Count > 0)
            {
                foreach (NominalType recNomType in lstNominalType)
                {
                    // The signed value is added as it is; unlike the account debit and credit
                    // totals no absolute value is taken, so credits lower the balance.
                    recNomType.Balance += transferValue;
                    recNomType.RecordLastModifiedDate = DateTime.Now;
                }

                // One save writes every matched row together, so duplicated type rows change in
                // the same call.
                DipUtil.SaveChanges(companyContext);

                // Rows are detached after the save so later calls reload current balances from the
                // database.
                foreach (NominalType recNomType in lstNominalType)
                {
                    companyContext.Entry(recNomType).State = System.Data.Entity.EntityState.Detached;
				}

                lstNominalType = null;
            }

			LogTrace($"Finished {nameof(UpdateNominalType)}.");
		}

        /// <summary>
        /// Same as the type update, but matched on both the type and subtype codes.
        /// </summary>
        private void UpdateNominalSubType(CompanyDatabase companyContext, string accountType, string subType, decimal transferValue)
        {
			LogTrace($"Starting {nameof(UpdateNominalSubType)}. accountType={accountType}, subType={subType}, transferValue={transferValue}.");
			
			// Both codes must match, so a subtype code that exists under two types moves only the
			// row under accountType.
			List<NominalSubType> lstNominalSubType = companyContext.NominalSubTypes.Where(t => t.TypeCode == accountType && t.SubtypeCode == subType).ToList();
            if (lstNominalSubType.Count > 0)
            {
                foreach (NominalSubType recNomSubType in lstNominalSubType)
                {
                    // As with types, the signed transfer value is added straight to the balance,
                    // so 80 with -30 becomes 50.
                    recNomSubType.Balance += transferValue;
                    recNomSubType.RecordLastModifiedDate = DateTime.Now;
                }

                // One save for all matched rows, then a detach in the loop below for the same
                // reason as in the type update.
                DipUtil.SaveChanges(companyContext);

                foreach (NominalSubType recNomSubType in lstNominalSubType)
                {
                    companyContext.Entry(recNomSubType).State = System.Data.Entity.EntityState.Detached;
				}

                lstNominalSubType = null;
            }

			LogTrace($"Finished {nameof(UpdateNominalSubType)}.");
		}

		/// <summary>
		/// Writes a single detail row. Unlike the transaction path, it never touches account,
		/// history or type balances.
		/// </summary>
		protected virtual void CreateNominalTransactionDetail(CompanyDatabase companyContext, decimal period, decimal year, decimal perpost, decimal journalId, decimal postingGroup,
                                             string account, string costCentre, string source, decimal value,
                                             string transReference, string comment, string currency, decimal foreignValue,
                                             decimal exchangeRate, bool foreignCurrencyMultiply, decimal foreignCurrencyDecimals,
                                             string sourceCompany, string nominalProject, string nominalDepartment, string postingId,
                                             DateTime transferDate, string accountSubType, string accountType, string itemDesc,
                                             string moduleCode, string inputBy, bool isDistribution, bool consolidated,
                                             bool prevYearTransact, decimal rectification, decimal rectifiedJournalNumber, bool recurringJrnl,
                                             string reference, bool reversingJrnl, bool vatAnalysis)
        {
            if (companyContext == null)
            {
                throw new Exception("Company Context must not be null.");
            }

            // Unlike CreateNominalTransaction there is no zero-value test, so a zero value still
            // writes a detail row. Every field comes from the parameters; no posting model is
            // involved.
            NominalTranDetail newNominalTransactionDetail = new NominalTranDetail(companyContext, true, true);

            newNominalTransactionDetail.PostingGroup = postingGroup;
            newNominalTransactionDetail.AccountCode = account;
            newNominalTransactionDetail.CostCentreCode = costCentre;
            newNominalTransactionDetail.TypeCode = accountType;
            newNominalTransactionDetail.SubtypeCode = accountSubType;
            // Parameter names and column names differ here: moduleCode goes to TransType and
            // source to LedgerTransactionType, so callers must pass these two in that order.
            newNominalTransactionDetail.TransType = moduleCode;
            newNominalTransactionDetail.LedgerTransactionType = source;
            // transferDate becomes EntryDate, the date TidyNominalTransactionAndDetails later uses
            // to find the calendar period of a reversing detail row.
            newNominalTransactionDetail.EntryDate = transferDate;
            newNominalTransactionDetail.Value = value;
            // The reference and comment are cut to 40 characters here, which is shorter than the
            // 50 used for the transaction row.
            newNominalTransactionDetail.TransReference = transReference.TakeLeft(40);
            newNominalTransactionDetail.Comment = comment.TakeLeft(40);
            newNominalTransactionDetail.CurrencyCode = currency;
            newNominalTransactionDetail.ForeignValue = foreignValue;
            newNominalTransactionDetail.ExchangeRate = exchangeRate;
            newNominalTransactionDetail.ForeignCurrencyMultiply = foreignCurrencyMultiply;
            newNominalTransactionDetail.ForeignCurrencyDecimals = foreignCurrencyDecimals;
            newNominalTransactionDetail.SourceCompany = sourceCompany;
            newNominalTransactionDetail.ItemDescription = itemDesc;

            newNominalTransactionDetail.NominalProjectCode = nominalProject;
            newNominalTransactionDetail.NominalDepartmentCode = nominalDepartment;
            newNominalTransactionDetail.PostingId = postingId;
            // journalId fills JournalNumber and, further down, perpost fills
            // PeriodPostedToIndicator; none of the values is checked before it is stored.
            newNominalTransactionDetail.JournalNumber = journalId;
            newNominalTransactionDetail.Period = period;
            newNominalTransactionDetail.Year = year;
            
            newNominalTransactionDetail.ByDistribution = isDistribution;
            newNominalTransactionDetail.Consolidated = consolidated;
            newNominalTransactionDetail.InputBy = inputBy;
            newNominalTransactionDetail.PeriodPostedToIndicator = perpost;
            newNominalTransactionDetail.PrevYearTransaction = prevYearTransact;

            // DateTime.Now is read twice, so the creation and modification stamps can differ by a
            // few ticks.
            newNominalTransactionDetail.RecordCreationDate = System.DateTime.Now;
            newNominalTransactionDetail.RecordLastModifiedDate = System.DateTime.Now;

            newNominalTransactionDetail.Rectification = rectification;
            newNominalTransactionDetail.RectifiedJournalNumber = rectifiedJournalNumber;
            newNominalTransactionDetail.ReversingJournal = reversingJrnl;
            newNominalTransactionDetail.Reference = reference;
            newNominalTransactionDetail.VatAnalysis = vatAnalysis;

            // Saved at once and detached straight after, as the transaction row is, so repeated
            // calls do not build up tracked detail entities in the context.
            companyContext.NominalTranDetails.Add(newNominalTransactionDetail);
            DipUtil.SaveChanges(companyContext);
            companyContext.Entry(newNominalTransactionDetail).State = EntityState.Detached;
            newNominalTransactionDetail = null;
        }

        #region Helpers

        /// <summary>
        /// Hands out the next journal number from the single sequence row. The row is locked while
        /// it is read and written so two postings cannot take the same number.
        /// </summary>
        public decimal GetNextJournalId(CompanyDatabase companyContext, bool increament)
        {
			LogTrace($"Started {nameof(GetNextJournalId)}().");

			// Every branch below overwrites this starting value before it is returned.
			var journalNumber = 0.00M;

            if (companyContext == null)
            {
                throw new Exception("Company Context must not be null.");
            }

            // This expects at least one row in the sequence table; the first row is used.
            SystemIdTable sysIdTable = companyContext.SystemIdTables.FirstOrDefault();
            // A false result from LockRecord ends the call with an exception before the counter is
            // read or changed.
            if (!sysIdTable.LockRecord())
            {
                throw new Exception($"Unable to record lock {CompanyTables.sequence}");
            }

            // When the counter has reached its maximum, numbering wraps back to 1. With increment,
            // 1 is returned and 2 is stored, so the next call also continues from the wrapped
            // value. Without increment, 1 is returned and 1 is stored.
            if (sysIdTable.ActualNumber >= sysIdTable.MaxiumumNumber)
            {
                // The greater-than part of the test also wraps a counter already past the maximum;
                // for example a stored 1000 with a maximum of 999 also returns 1.
                journalNumber = 1.00M;

                if (increament)
                {
                    sysIdTable.ActualNumber = 2;
                    sysIdTable.RecordLastModifiedDate = System.DateTime.Now;
                    DipUtil.SaveChanges(companyContext);
                }
                else
                {
                    sysIdTable.ActualNumber = 1;
                    sysIdTable.RecordLastModifiedDate = System.DateTime.Now;
                    DipUtil.SaveChanges(companyContext);
                }
            }
            else
            {
                // Normal case: the stored value is returned. With increment it is advanced, so 500
                // returns 500 and leaves 501. Without increment the number is only peeked.
                journalNumber = sysIdTable.ActualNumber;

                // The new stored value may equal the maximum, and the next call then wraps. For
                // example, with a maximum of 1000 and 999 stored, this call returns 999 and stores
                // 1000, and the next incrementing call returns 1 and stores 2.
                if (increament)
                {
                    sysIdTable.ActualNumber = (journalNumber + 1);
                    sysIdTable.RecordLastModifiedDate = System.DateTime.Now;
                    DipUtil.SaveChanges(companyContext);
                }
            }

            // The lock is released only on this path. The save calls above run while the lock is
            // held.
            sysIdTable.UnlockRecord();

			LogTrace($"Finished {nameof(GetNextJournalId)}().");
			// The returned number is the one to use now; the stored value is what the next call
			// will start from.
			return journalNumber;
        }

        #region REFACTORED CODE

        /// <summary>
        /// Returns the start of the period after the current one. In the last period of the year,
        /// or in period 24, it is the day after year end. For example, year end 31 Dec gives 1 Jan.
        /// </summary>
        public DateTime GetNominalNextPeriodStartDate()
		{
			LogTrace($"Started {nameof(GetNominalNextPeriodStartDate)}().");

			// Only the options are needed; this method does not use NominalCurrentPeriodModel and
			// reads the period number straight from NominalOptions.
			if (NominalOptions == null)
			{
				throw new Exception($"{nameof(NominalOptions)} must not be null.");
			}

			var currentPeriodNumber = NominalOptions.PeriodNumber;
			var totalPeriodCount = NominalOptions.Periods;

			// For example, with 12 periods and period 12 this returns EndOfYear plus one day,
			// while with 13 periods period 12 falls through to the switch and returns Period13.
			if (currentPeriodNumber == totalPeriodCount || currentPeriodNumber == 24)
			{
				if (NominalOptions.EndOfYear.HasValue)
				{
					// AddDays keeps any time of day held in EndOfYear, so the returned value
					// carries the same time.
					return NominalOptions.EndOfYear.Value.AddDays(1);
				}
				else
				{
					throw new Exception("Nominal Options End of Year must not be null.");
				}
			}

			DateTime? nextPeriodStartDate = null;

			// The period number is truncated to int. Each period maps to the start date of the
			// following period, and anything outside 1 to 22 falls to Period24.
			switch ((int)currentPeriodNumber)
			{
				// Each case returns the stored start of the next period, not the end of the
				// current one plus a day; for example period 5 returns Period06 exactly as stored.
				case 1:
					nextPeriodStartDate = NominalOptions.Period02;
					break;
				case 2:
					nextPeriodStartDate = NominalOptions.Period03;
					break;
				case 3:
					nextPeriodStartDate = NominalOptions.Period04;
					break;
				case 4:
					nextPeriodStartDate = NominalOptions.Period05;
					break;
				case 5:
					nextPeriodStartDate = NominalOptions.Period06;
					break;
				case 6:
					nextPeriodStartDate = NominalOptions.Period07;
					break;
				case 7:
					nextPeriodStartDate = NominalOptions.Period08;
					break;
				case 8:
					nextPeriodStartDate = NominalOptions.Period09;
					break;
				case 9:
					nextPeriodStartDate = NominalOptions.Period10;
					break;
				case 10:
					nextPeriodStartDate = NominalOptions.Period11;
					break;
				case 11:
					nextPeriodStartDate = NominalOptions.Period12;
					break;
				case 12:
					nextPeriodStartDate = NominalOptions.Period13;
					break;
				case 13:
					nextPeriodStartDate = NominalOptions.Period14;
					break;
				case 14:
					nextPeriodStartDate = NominalOptions.Period15;
					break;
				case 15:
					nextPeriodStartDate = NominalOptions.Period16;
					break;
				case 16:
					nextPeriodStartDate = NominalOptions.Period17;
					break;
				case 17:
					nextPeriodStartDate = NominalOptions.Period18;
					break;
				case 18:
					nextPeriodStartDate = NominalOptions.Period19;
					break;
				case 19:
					nextPeriodStartDate = NominalOptions.Period20;
					break;
				case 20:
					nextPeriodStartDate = NominalOptions.Period21;
					break;
				case 21:
					nextPeriodStartDate = NominalOptions.Period22;
					break;
				case 22:
					nextPeriodStartDate = NominalOptions.Period23;
					break;
				default:
					// Period 23 reaches the Period24 start only through this default.
					nextPeriodStartDate = NominalOptions.Period24;
					break;
			}

			// A configured period with no start date for the following period throws rather than
			// returning a default date.
			if (!nextPeriodStartDate.HasValue)
			{
				throw new Exception($"Next Period Start Date could not be calculated.");
			}

			LogTrace($"Finished {nameof(GetNominalNextPeriodStartDate)}().");
			return nextPeriodStartDate.Value;
		}

		/// <summary>
		/// Builds the start and end dates of the current period from the option dates. It throws if
		/// any date it needs is missing.
		/// </summary>
		public NominalCurrentPeriodModel GetNominalCurrentPeriodModel()
		{
			LogTrace($"Starting {nameof(GetNominalCurrentPeriodModel)}().");

			// Called before the options are loaded, for example without PrepareNominalPosting
			// having run, this throws.
			if (NominalOptions == null)
			{
				throw new Exception("Nominal Options has not been initialised.");
			}

			var year = NominalOptions.Year;
			var period = NominalOptions.PeriodNumber;
			// A period equal to numberOfPeriods ends on EndOfYear. For example, with 13 periods
			// period 13 ends at year end, while period 12 ends the day before Period13.
			var numberOfPeriods = NominalOptions.Periods;

			var nominalCurrentPeriodModel = new NominalCurrentPeriodModel();

			// A period number outside 1 to 24 matches no case and leaves the start and end dates
			// at their defaults.
			switch ((int)period)
			{
				case 1:
					// The start date is checked first, so a missing start throws before the end
					// date is looked at.
					if (NominalOptions.Period01 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period01.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period01 must have a value");
					}

					// The end of a period is the day before the next period starts. For example,
					// Period02 on 1 Feb gives 31 Jan. The last configured period ends on the
					// year-end date instead.
					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period02 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period02.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period02 must have a value"); 
						}
					}
					break;
				// Cases 2 to 23 repeat case 1 shifted by one: the start comes from the
				// same-numbered period, the end from EndOfYear or from the next period's start
				// minus one day.
				case 2:
					if (NominalOptions.Period02 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period02.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period02 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period03 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period03.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period03 must have a value");
						}
					}
					break;
				case 3:
					if (NominalOptions.Period03 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period03.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period03 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period04 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period04.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period04 must have a value");
						}
					}
					break;
				case 4:
					if (NominalOptions.Period04 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period04.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period04 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period05 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period05.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period05 must have a value");
						}
					}
					break;
				case 5:
					if (NominalOptions.Period05 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period05.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period05 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period06 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period06.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period06 must have a value");
						}
					}
					break;
				case 6:
					if (NominalOptions.Period06 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period06.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period06 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period07 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period07.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period07 must have a value");
						}
					}
					break;
				case 7:
					if (NominalOptions.Period07 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period07.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period07 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period08 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period08.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period08 must have a value");
						}
					}
					break;
				case 8:
					if (NominalOptions.Period08 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period08.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period08 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period09 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period09.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period09 must have a value");
						}
					}
					break;
				case 9:
					if (NominalOptions.Period09 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period09.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period09 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period10 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period10.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period10 must have a value");
						}
					}
					break;
				case 10:
					if (NominalOptions.Period10 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period10.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period10 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period11 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period11.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period11 must have a value");
						}
					}
					break;
				case 11:
					if (NominalOptions.Period11 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period11.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period11 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period12 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period12.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period12 must have a value");
						}
					}
					break;
				case 12:
					if (NominalOptions.Period12 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period12.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period12 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period13 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period13.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period13 must have a value");
						}
					}
					break;
				case 13:
					if (NominalOptions.Period13 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period13.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period13 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period14 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period14.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period14 must have a value");
						}
					}
					break;
				case 14:
					if (NominalOptions.Period14 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period14.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period14 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period15 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period15.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period15 must have a value");
						}
					}
					break;
				case 15:
					if (NominalOptions.Period15 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period15.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period15 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period16 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period16.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period16 must have a value");
						}
					}
					break;
				case 16:
					if (NominalOptions.Period16 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period16.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period16 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period17 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period17.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period17 must have a value");
						}
					}
					break;
				case 17:
					if (NominalOptions.Period17 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period17.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period17 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period18 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period18.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period18 must have a value");
						}
					}
					break;
				case 18:
					if (NominalOptions.Period18 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period18.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period18 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period19 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period19.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period19 must have a value");
						}
					}
					break;
				case 19:
					if (NominalOptions.Period19 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period19.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period19 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period20 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period20.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period20 must have a value");
						}
					}
					break;
				case 20:
					if (NominalOptions.Period20 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period20.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period20 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period21 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period21.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period21 must have a value");
						}
					}
					break;
				case 21:
					if (NominalOptions.Period21 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period21.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period21 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period22 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period22.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period22 must have a value");
						}
					}
					break;
				case 22:
					if (NominalOptions.Period22 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period22.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period22 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period23 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period23.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period23 must have a value");
						}
					}
					break;
				case 23:
					if (NominalOptions.Period23 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period23.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period23 must have a value");
					}

					if (period == numberOfPeriods)
					{
						if (NominalOptions.EndOfYear != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
						}
						else
						{
							throw new Exception("NominalOptions.EndOfYear must have a value");
						}
					}
					else
					{
						if (NominalOptions.Period24 != null)
						{
							nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.Period24.Value.AddDays(-1);
						}
						else
						{
							throw new Exception("NominalOptions.Period24 must have a value");
						}
					}
					break;
				// Period 24 ends on EndOfYear without comparing against numberOfPeriods, since the
				// options hold no later period date.
				case 24:
					if (NominalOptions.Period24 != null)
					{
						nominalCurrentPeriodModel.PeriodStartDate = NominalOptions.Period24.Value;
					}
					else
					{
						throw new Exception("NominalOptions.Period23 must have a value");
					}

					if (NominalOptions.EndOfYear != null)
					{
						nominalCurrentPeriodModel.PeriodEndDate = NominalOptions.EndOfYear.Value;
					}
					else
					{
						throw new Exception("NominalOptions.EndOfYear must have a value");
					}
					break;
			}

			// CurrentPeriod keeps the decimal as stored while the switch used its truncation, so a
			// stored 3.5 would select case 3 yet be reported as 3.5.
			nominalCurrentPeriodModel.CurrentYear = year;
			nominalCurrentPeriodModel.CurrentPeriod = period;

			LogTrace($"Finished {nameof(GetNominalCurrentPeriodModel)}().");
			return nominalCurrentPeriodModel;
		}

		/// <summary>
		/// Reads the first options row into a model. It throws when there is none, so callers can
		/// rely on a non-null result.
		/// </summary>
		public NominalOptionsModel BuildNominalOptionsModel(CompanyDatabase companyContext)
		{
			LogTrace($"Starting {nameof(BuildNominalOptionsModel)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			// The projection runs in the database and only the first row is read; with several
			// rows and no ordering, the database decides which. TransferImageSummary is always set
			// to false rather than read from the row. The model is returned, not assigned to
			// NominalOptions here.
			var nominalOptionsModel = companyContext.NominalOptions.Select(n => new NominalOptionsModel()
			{
				Year = n.Year,
				PeriodNumber = n.PeriodNumber,
				CreditorSuspenceAccountCode = n.CreditorsSuspAccountCode,
				DebtorSuspenceAccountCode = n.DebtorsSuspAccountCode,
				DebtorControlAccountCode = n.DebtorsControlAccountCode,
				CreditorControlAccountCode = n.CreditorControlAccountCode,
				StockSuspenceLandedCostBalSheetAccountCode = n.LandedCostSuspBsAccountCode,
				StockSuspenceLandedCostProfitLossAccountCode = n.LandedCostSuspPLAccountCode,
				StockSuspenseBalSheetAccountCode = n.StockSuspenseBS,
				StockSuspenseProfitLossAccountCode = n.StockSuspensePAndL,
				ConsolidationCompany = n.ConsolidationAccountCode,
				ConsolidationSuspenseAccountCode = n.ConsSuspenseAccountCode,
				PeriodEndTransactionId = n.PeriodEndTransactionId,
				Period01 = n.Period01,
				Period02 = n.Period02,
				Period03 = n.Period03,
				Period04 = n.Period04,
				Period05 = n.Period05,
				Period06 = n.Period06,
				Period07 = n.Period07,
				Period08 = n.Period08,
				Period09 = n.Period09,
				Period10 = n.Period10,
				Period11 = n.Period11,
				Period12 = n.Period12,
				Period13 = n.Period13,
				Period14 = n.Period14,
				Period15 = n.Period15,
				Period16 = n.Period16,
				Period17 = n.Period17,
				Period18 = n.Period18,
				Period19 = n.Period19,
				Period20 = n.Period20,
				Period21 = n.Period21,
				Period22 = n.Period22,
				Period23 = n.Period23,
				Period24 = n.Period24,
				EndOfYear = n.EndOfYear,
				Periods = n.Periods,
				ProfitAndLossAccountCode = n.ProfitAndLossAccountCode, 
				RetentionYears = n.RetentionYears,
				JournalImageRetain = n.JournalImageRetain,
				TransferImageSummary = false
			}).FirstOrDefault();

			// A missing options row throws here, so the null case never reaches callers.
			if (nominalOptionsModel == null)
			{
				throw new Exception($"Nominal Options must not be null.");
			}

			LogTrace($"Finished {nameof(BuildNominalOptionsModel)}().");
			return nominalOptionsModel;
		}

		/// <summary>
		/// Returns true only when the stock suspense P&amp;L code is set and appears in the given
		/// account list. The match is on account code alone.
		/// </summary>
		public bool ValidateStockSuspenseAccount(NominalOptionsModel nomialParm, List<NominalAccountModel> lstNominalAccountModel)
		{
			LogTrace($"Starting {nameof(ValidateStockSuspenseAccount)}().");

			// The flag starts true and each of the two tests can only clear it, so both must pass
			// for true.
			var bValFlag = true;

			if (string.IsNullOrEmpty(nomialParm.StockSuspenseProfitLossAccountCode))
			{
				bValFlag = false;
			}

			// Codes compare with C#'s ordinal, case-sensitive ==, so a code that differs only in
			// case or trailing spaces is not found. A null options model or list throws instead of
			// returning false.
			if (lstNominalAccountModel.Where(a => a.AccountCode == nomialParm.StockSuspenseProfitLossAccountCode).FirstOrDefault() == null)
			{
				bValFlag = false;
			}

			LogTrace($"Finished {nameof(ValidateStockSuspenseAccount)}().");
			return bValFlag;
		}

		/// <summary>
		/// Same check as above, applied to the landed-cost suspense P&amp;L account.
		/// </summary>
		public bool ValidateStockLandedCostsSuspenseAccount(NominalOptionsModel nominalParm, List<NominalAccountModel> lstNominalAccountModel)
		{
			LogTrace($"Starting {nameof(ValidateStockLandedCostsSuspenseAccount)}().");

			// Same shape as the stock suspense check: starts true, and an empty code or a code
			// absent from the list clears it.
			var bValFlag = true;

			if (string.IsNullOrEmpty(nominalParm.StockSuspenceLandedCostProfitLossAccountCode))
			{
				bValFlag = false;
			}

			if (lstNominalAccountModel.Where(a => a.AccountCode == nominalParm.StockSuspenceLandedCostProfitLossAccountCode).FirstOrDefault() == null)
			{
				bValFlag = false;
			}

			LogTrace($"Finished {nameof(ValidateStockLandedCostsSuspenseAccount)}().");
			return bValFlag;
		}

		/// <summary>
		/// Returns true when the date falls inside the current period, with both boundary dates
		/// included. The current period model must already be built.
		/// </summary>
		public bool ValidateSystemDateInCurrentNominalPeriod(DateTime systemDate)
		{
			LogTrace($"Starting {nameof(ValidateSystemDateInCurrentNominalPeriod)}().");

			var bValFalg = true;

			// The comparison includes the time of day. A system date carrying a time on the last
			// day is later than an end date held at midnight.
			if (systemDate < NominalCurrentPeriodModel.PeriodStartDate || systemDate > NominalCurrentPeriodModel.PeriodEndDate)
			{
				// For example, with a period from 1 Mar to 31 Mar, 31 Mar at midnight passes and 1
				// Apr fails.
				bValFalg = false;
			}

			LogTrace($"Finished {nameof(ValidateSystemDateInCurrentNominalPeriod)}().");
			return bValFalg;
		}

		/// <summary>
		/// Returns false only when the peeked journal number is exactly zero. Because it goes
		/// through GetNextJournalId, it also locks the sequence row and throws when that lock
		/// cannot be taken or the table has no row.
		/// </summary>
		public bool IsNextJournalNumberNonZero(CompanyDatabase companyContext)
		{
			LogTrace($"Starting {nameof(IsNextJournalNumberNonZero)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			var bValFlag = true;

			// This peeks without incrementing, so the check itself never consumes a journal
			// number. A wrapped counter still writes its reset value, though.
			if (GetNextJournalId(companyContext, false) == 0.00M)
			{
				bValFlag = false;
			}

			LogTrace($"Finished {nameof(IsNextJournalNumberNonZero)}().");
			return bValFlag;
		}
		
		/// <summary>
		/// Checks only that a calendar detail row exists for this year and period number; its dates
		/// are not checked.
		/// </summary>
		public bool ValidateCurrentPeriodYearExistsInCalendar(CompanyDatabase companyContext, decimal currentYear, decimal currentPeriod)
		{
			LogTrace($"Starting {nameof(ValidateCurrentPeriodYearExistsInCalendar)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			// Only the detail table is read. For example, year 5 with period 3 matches only a
			// detail row holding both values; the header table that IsOpaYearExistsInCalendar
			// checks is not consulted.
			var recordExists =  companyContext.NominalCalendarDetails.Any(c => c.Year == currentYear && c.PeriodNumber == currentPeriod);

			LogTrace($"Finished {nameof(ValidateCurrentPeriodYearExistsInCalendar)}().");
			return recordExists;
		}

		/// <summary>
		/// Returns true if the code appears anywhere in the list. The cost centre is ignored.
		/// </summary>
		public bool IsRedistributeAccount(string account, List<NominalAccountModel> lstRedistributedNominalAccounts)
		{
			LogTrace($"Starting {nameof(IsRedistributeAccount)}().");

			if (lstRedistributedNominalAccounts.Count < 0)
			{
				return false;
			}

			// The account's ReDistributeAccount flag is not read; membership of the list is the
			// whole test, and the first match ends the loop. An empty list gives false.
			var bResult = false;
			foreach (NominalAccountModel n in lstRedistributedNominalAccounts)
			{
				if (n.AccountCode == account)
				{
					bResult = true;
					break;
				}
			}

			LogTrace($"Finished {nameof(IsRedistributeAccount)}().");
			return bResult;
		}

		/// <summary>
		/// Matches on account and cost centre together and requires the summary flag to be set.
		/// </summary>
		public bool IsSummaryAccount(string account, string costCentre, List<NominalAccountModel> lstNominalAccount)
		{
			LogTrace($"Starting {nameof(IsSummaryAccount)}().");

			if (lstNominalAccount.Count < 0)
			{
				return false;
			}

			var bResult = false;
			foreach (NominalAccountModel n in lstNominalAccount)
			{
				// Codes compare with ordinal, case-sensitive ==, so a cost centre stored with
				// trailing spaces does not match the same code without them, and the summary flag
				// must also be set.
				if (n.AccountCode == account && n.CostCentreCode == costCentre && n.SummaryTransfer == true)
				{
					bResult = true;
					break;
				}
			}

			LogTrace($"Finished {nameof(IsSummaryAccount)}().");
			return bResult;
		}

		/// <summary>
		/// The account counts as foreign when its currency code is not the empty string.
		/// </summary>
		public bool IsAccountForeignCurrency(string account, string costCentre, List<NominalAccountModel> lstNominalAccount)
		{
			LogTrace($"Starting {nameof(IsAccountForeignCurrency)}().");

			if (lstNominalAccount.Count < 0)
			{
				return false;
			}

			var bResult = false;
			foreach (NominalAccountModel n in lstNominalAccount)
			{
				// A null currency code is not equal to the empty string and so also counts as
				// foreign, as does a code of spaces, since nothing is trimmed.
				if (n.AccountCode == account && n.CostCentreCode == costCentre && n.ForeignCurrencyCode != string.Empty)
				{
					bResult = true;
					break;
				}
			}

			LogTrace($"Finished {nameof(IsAccountForeignCurrency)}().");
			return bResult;
		}

		/// <summary>
		/// Expands each distribution account into one entry per distribution line, carrying the
		/// percentage. Only accounts with a blank cost centre are treated as distribution sources.
		/// </summary>
		public List<NominalAccountModel> BuildRedistributionModel(List<NominalAccountModel> lstNominalAccountModel, List<NominalDistribution> lstNominalDistribution)
		{
			LogTrace($"Starting {nameof(BuildRedistributionModel)}().");

			var redistributionModelList = new List<NominalAccountModel>();

			// An empty input list returns an empty list without reading the distribution lines.
			if (lstNominalAccountModel.Count > 0)
			{
                // If no account has the flag set, the result is an empty list.
                if (lstNominalAccountModel.Any(n => n.ReDistributeAccount == true))
                {
                    // Trim lets an all-space cost centre count as blank. A null cost centre here
                    // would throw.
                    foreach (NominalAccountModel nominalAccount in lstNominalAccountModel.Where(a => a.CostCentreCode.Trim() == string.Empty).ToList())
					{
						if (nominalAccount.ReDistributeAccount != true)
						{
							continue;
						}

						// Distribution lines are tied to their source by account code only; each
						// line's own cost centre becomes the cost centre of its output entry.
						var lstNominalDist = lstNominalDistribution.Where(d => d.AccountCode == nominalAccount.AccountCode).ToList();
						if (lstNominalDist.Count <= 0)
						{
							continue;
						}

						foreach (var nominalDist in lstNominalDist)
						{
							var nomRedistAccount = new NominalAccountModel();

							// For example, source account A with lines to cost centres X at 60 and
							// Y at 40 gives two entries, (A, X, 60) and (A, Y, 40). The
							// percentages are copied as they are and are not checked to add up to
							// 100.
							nomRedistAccount.AccountCode = nominalDist.AccountCode;
							nomRedistAccount.CostCentreCode = nominalDist.CostCentreCode;
							nomRedistAccount.Percentage = nominalDist.Percentage;

							// Type and subtype come from the target account and cost centre when
							// that row exists. Otherwise they come from the source account.
							var nomAccount = lstNominalAccountModel.Where(n => n.AccountCode == nominalDist.AccountCode && n.CostCentreCode == nominalDist.CostCentreCode).FirstOrDefault();

							if (nomAccount != null)
							{
								nomRedistAccount.SubTypeCode = nomAccount.SubTypeCode;
								nomRedistAccount.TypeCode = nomAccount.TypeCode;
							}
							else
							{
								nomRedistAccount.SubTypeCode = nominalAccount.SubTypeCode;
								nomRedistAccount.TypeCode = nominalAccount.TypeCode;
							}

							// Only code, cost centre, percentage, type and subtype are filled; the
							// other fields of each entry, such as the flags and the currency code,
							// stay as a new model holds them.
							redistributionModelList.Add(nomRedistAccount);
						}
					}
				}
			}

			LogTrace($"Finished {nameof(BuildRedistributionModel)}().");
			return redistributionModelList;
		}
		
		/// <summary>
		/// With period control, reads calendar rows filtered by year and period, where zero means
		/// "any". Without it, builds one row per period of the current year from the options.
		/// </summary>
		public List<YearCalendarModel> GetYearCalendarModel(CompanyDatabase companyContext, bool isOpaInUse, decimal year = 0, int period = 0, bool includeMemo = false)
		{
			LogTrace($"Starting {nameof(GetYearCalendarModel)}().");

			var yearCalendarModelList = new List<YearCalendarModel>();

			// The context is not null-checked; with period control a null context fails at the
			// first query.
			if (isOpaInUse)
			{
				// Memo is filled only when both year and period are given and includeMemo is set.
				if(includeMemo && year > 0.00M && period > 0)
				{
					yearCalendarModelList = companyContext.NominalCalendarDetails
										.Where(p => p.Year == year
										&& p.PeriodNumber == period)
										.Select(p => new YearCalendarModel()
										{
											Year = p.Year,
											StartDate = p.PeriodStartDate,
											EndDate = p.PeriodEndDate,
											Period = p.PeriodNumber,
											Memo = p.Memo
										}).ToList();
				}
				else if(year == 0.00M && period == 0)
				{
					// No filter and no ordering: every calendar row of every year, in whatever
					// order the database returns them.
					yearCalendarModelList = companyContext.NominalCalendarDetails
										.Select(p => new YearCalendarModel()
										{
											Year = p.Year,
											StartDate = p.PeriodStartDate,
											EndDate = p.PeriodEndDate,
											Period = p.PeriodNumber
										}).ToList();
				}
				else if (year == 0.00M && period > 0)
				{
					// A period with no year: that period number from every year in the calendar.
					yearCalendarModelList = companyContext.NominalCalendarDetails
										.Where(p => p.PeriodNumber == period)
										.Select(p => new YearCalendarModel()
										{
											Year = p.Year,
											StartDate = p.PeriodStartDate,
											EndDate = p.PeriodEndDate,
											Period = p.PeriodNumber
										}).ToList();
				}
				else if (year > 0.00M && period == 0)
				{
					// A year with no period: all periods of that year.
					yearCalendarModelList = companyContext.NominalCalendarDetails
										.Where(p => p.Year == year)
										.Select(p => new YearCalendarModel()
										{
											Year = p.Year,
											StartDate = p.PeriodStartDate,
											EndDate = p.PeriodEndDate,
											Period = p.PeriodNumber
										}).ToList();
				}
				else
				{
					// Both given without includeMemo, or a negative year or period: the same exact
					// filter as the memo branch, but without Memo.
					yearCalendarModelList = companyContext.NominalCalendarDetails
										.Where(p => p.Year == year && p.PeriodNumber == period)
										.Select(p => new YearCalendarModel()
										{
											Year = p.Year,
											StartDate = p.PeriodStartDate,
											EndDate = p.PeriodEndDate,
											Period = p.PeriodNumber
										}).ToList();
				}
			}
			else
			{
				if (NominalOptions == null)
				{
					// Options are loaded and kept on the instance if absent, so calling this
					// method first also sets NominalOptions for the methods that need it later.
					NominalOptions = BuildNominalOptionsModel(companyContext);
				}

				// Without period control, any year passed in is replaced by the options year.
				year = NominalOptions.Year;

				// The loop runs once per configured period, so 13 periods give 13 entries and zero
				// periods give none. A Periods value over 24 yields entries past 24 that match no
				// case and keep default dates.
				for(var p = 1; p <= NominalOptions.Periods; p++)
				{
					var yearCalendarModel = new YearCalendarModel();

					switch (p)
					{
						case 1:

							// Missing option dates throw here through .Value. Unlike the
							// current-period method, this path has no message checks.
							yearCalendarModel.StartDate = NominalOptions.Period01.Value;
							if (p == NominalOptions.Periods)
							{
								// EndOfYear.Value throws when it is null and this is the last
								// configured period.
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period02.Value.AddDays(-1);
							}

							break;
						case 2:

							yearCalendarModel.StartDate = NominalOptions.Period02.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period03.Value.AddDays(-1);
							}

							break;
						case 3:

							yearCalendarModel.StartDate = NominalOptions.Period03.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period04.Value.AddDays(-1);
							}

							break;
						case 4:

							yearCalendarModel.StartDate = NominalOptions.Period04.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period05.Value.AddDays(-1);
							}

							break;
						case 5:

							yearCalendarModel.StartDate = NominalOptions.Period05.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period06.Value.AddDays(-1);
							}

							break;
						case 6:

							yearCalendarModel.StartDate = NominalOptions.Period06.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period07.Value.AddDays(-1);
							}

							break;
						case 7:

							yearCalendarModel.StartDate = NominalOptions.Period07.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period08.Value.AddDays(-1);
							}

							break;
						case 8:

							yearCalendarModel.StartDate = NominalOptions.Period08.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period09.Value.AddDays(-1);
							}

							break;
						case 9:

							yearCalendarModel.StartDate = NominalOptions.Period09.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period10.Value.AddDays(-1);
							}

							break;
						case 10:

							yearCalendarModel.StartDate = NominalOptions.Period10.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period11.Value.AddDays(-1);
							}

							break;
						case 11:

							yearCalendarModel.StartDate = NominalOptions.Period11.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period12.Value.AddDays(-1);
							}

							break;
						case 12:

							yearCalendarModel.StartDate = NominalOptions.Period12.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period13.Value.AddDays(-1);
							}

							break;
						case 13:

							yearCalendarModel.StartDate = NominalOptions.Period13.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period14.Value.AddDays(-1);
							}

							break;
						case 14:

							yearCalendarModel.StartDate = NominalOptions.Period14.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period15.Value.AddDays(-1);
							}

							break;
						case 15:

							yearCalendarModel.StartDate = NominalOptions.Period15.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period16.Value.AddDays(-1);
							}

							break;
						case 16:

							yearCalendarModel.StartDate = NominalOptions.Period16.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period17.Value.AddDays(-1);
							}

							break;
						case 17:

							yearCalendarModel.StartDate = NominalOptions.Period17.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period18.Value.AddDays(-1);
							}

							break;
						case 18:

							yearCalendarModel.StartDate = NominalOptions.Period18.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period19.Value.AddDays(-1);
							}

							break;
						case 19:

							yearCalendarModel.StartDate = NominalOptions.Period19.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period20.Value.AddDays(-1);
							}

							break;
						case 20:

							yearCalendarModel.StartDate = NominalOptions.Period20.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period21.Value.AddDays(-1);
							}

							break;
						case 21:

							yearCalendarModel.StartDate = NominalOptions.Period21.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period22.Value.AddDays(-1);
							}

							break;
						case 22:

							yearCalendarModel.StartDate = NominalOptions.Period22.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period23.Value.AddDays(-1);
							}

							break;
						case 23:

							yearCalendarModel.StartDate = NominalOptions.Period23.Value;
							if (p == NominalOptions.Periods)
							{
								yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							}
							else
							{
								yearCalendarModel.EndDate = NominalOptions.Period24.Value.AddDays(-1);
							}

							break;
						case 24:

							// Period 24 always ends on EndOfYear, whatever Periods says.
							yearCalendarModel.StartDate = NominalOptions.Period24.Value;
							yearCalendarModel.EndDate = NominalOptions.EndOfYear.Value;
							break;
					}

					// Period comes from the loop counter, so entries are numbered from 1 upward in
					// order.
					yearCalendarModel.Period = Convert.ToDecimal(p);
					yearCalendarModel.Year = year;

					yearCalendarModelList.Add(yearCalendarModel);
				}
			}

			LogTrace($"Finished {nameof(GetYearCalendarModel)}().");
			return yearCalendarModelList;
		}
		
		/// <summary>
		/// Maps each distinct posting date to its calendar period using the blocked flag of the
		/// given ledger. It returns one entry per period start date, ordered by start date.
		/// </summary>
		public List<OpaEnabledNclnddModel> BuildDistinctOpaEnabledNclnddModel(CompanyDatabase companyContext, List<DateTime> distinctNlpDates, NominalTransferTypes transferType, bool doGenerateReport)
		{
			LogTrace($"Starting {nameof(BuildDistinctOpaEnabledNclnddModel)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			// One working entry per input date, in input order; duplicated dates give duplicated
			// entries, which collapse in the final step.
			var distinctNlclnddModelList = new List<OpaEnabledNclnddModel>();
			var distinctNlclnddSavedModelList = new List<OpaEnabledNclnddModel>();

			// 1.1.
			foreach (DateTime nlpDate in distinctNlpDates)
			{
				var nclnddModel = new OpaEnabledNclnddModel();

				nclnddModel.NlpTransferDate = nlpDate;
				distinctNlclnddModelList.Add(nclnddModel);
			}

			// An empty date list skips the calendar read and returns an empty list.
			if (distinctNlpDates.Count > 0)
			{
				// 1.2.
				var nclnddAllRecords = new List<OpaEnabledNclnddModel>();

				// A transfer type with no case here leaves the list empty, which then throws
				// below.
				switch (transferType)
				{
					case NominalTransferTypes.Cashbook:
						// Every case loads the full calendar; only the status column behind
						// IsPeriodBlocked differs. Any non-zero status counts as blocked, and for
						// cashbook transfers the nominal ledger status is the one used.
						nclnddAllRecords = companyContext.NominalCalendarDetails.Select(n => new OpaEnabledNclnddModel()
						{
							PeriodStartDate = n.PeriodStartDate,
							PeriodEndDate = n.PeriodEndDate,
							CurrentPeriod = n.PeriodNumber,
							CurrentYear = n.Year,
							IsPeriodBlocked = (n.NominalLedgerPeriodStatus == 0 ? false : true),
							PeriodDescription = n.PeriodDescription

						}).ToList();
						break;

					case NominalTransferTypes.Payroll:
                        nclnddAllRecords = companyContext.NominalCalendarDetails.Select(n => new OpaEnabledNclnddModel()
                        {
                            PeriodStartDate = n.PeriodStartDate,
                            PeriodEndDate = n.PeriodEndDate,
                            CurrentPeriod = n.PeriodNumber,
                            CurrentYear = n.Year,
                            IsPeriodBlocked = (n.PayrollPeriodStatus == 0 ? false : true),
                            PeriodDescription = n.PeriodDescription

                        }).ToList();
						break;
					case NominalTransferTypes.Purchase:
                        nclnddAllRecords = companyContext.NominalCalendarDetails.Select(n => new OpaEnabledNclnddModel()
                        {
                            PeriodStartDate = n.PeriodStartDate,
                            PeriodEndDate = n.PeriodEndDate,
                            CurrentPeriod = n.PeriodNumber,
                            CurrentYear = n.Year,
							IsPeriodBlocked = (n.PurchaseLedgerPeriodStatus == 0 ? false : true),
							PeriodDescription = n.PeriodDescription

						}).ToList();
						break;
					case NominalTransferTypes.Sales:
						nclnddAllRecords = companyContext.NominalCalendarDetails.Select(n => new OpaEnabledNclnddModel()
						{
							PeriodStartDate = n.PeriodStartDate,
							PeriodEndDate = n.PeriodEndDate,
							CurrentPeriod = n.PeriodNumber,
							CurrentYear = n.Year,
							IsPeriodBlocked = (n.SalesLedgerPeriodStatus == 0 ? false : true),
							PeriodDescription = n.PeriodDescription

						}).ToList();
						break;
					case NominalTransferTypes.Stock:
						nclnddAllRecords = companyContext.NominalCalendarDetails.Select(n => new OpaEnabledNclnddModel()
						{
							PeriodStartDate = n.PeriodStartDate,
							PeriodEndDate = n.PeriodEndDate,
							CurrentPeriod = n.PeriodNumber,
							CurrentYear = n.Year,
							IsPeriodBlocked = (n.StockPeriodStatus == 0 ? false : true),
							PeriodDescription = n.PeriodDescription

						}).ToList();
						break;
				}

				// An empty calendar is treated as an error rather than as "no periods blocked".
				if (nclnddAllRecords.Count < 1)
				{
					throw new Exception("The nclnddAllRecords must not be empty.");
				}

				// 2.1

				foreach (OpaEnabledNclnddModel item in distinctNlclnddModelList)
				{
					// When periods overlap, the first calendar row containing the date wins. Both
					// period boundaries are included.
					var nclnddModelMatchingStartEndDates = nclnddAllRecords.Where(n => (item.NlpTransferDate >= n.PeriodStartDate && item.NlpTransferDate <= n.PeriodEndDate)).FirstOrDefault();
					// Dates outside every calendar period keep the values the new model was built
					// with.
					if (nclnddModelMatchingStartEndDates != null)
					{
						item.CurrentPeriod = nclnddModelMatchingStartEndDates.CurrentPeriod;
						item.CurrentYear = nclnddModelMatchingStartEndDates.CurrentYear;
						item.IsPeriodBlocked = nclnddModelMatchingStartEndDates.IsPeriodBlocked;
						item.PeriodEndDate = nclnddModelMatchingStartEndDates.PeriodEndDate;
						item.PeriodStartDate = nclnddModelMatchingStartEndDates.PeriodStartDate;
						item.PeriodDescription = nclnddModelMatchingStartEndDates.PeriodDescription;
					}
				}

				// 2.2.


				var checkIfAnyPeriodBlocked = distinctNlclnddModelList.Any(n => n.IsPeriodBlocked == false);

				// 2.3.

				var blockedNominalPeriod = string.Empty;

				// Sales and purchase are shown as S/L and P/L in the message. Other ledgers use
				// their enum name.
				switch (transferType.ToString())
				{
					// Matching is on the enum member's name as text.
					case "Sales":
						blockedNominalPeriod = "S/L";
						break;
					case "Purchase":
						blockedNominalPeriod = "P/L";
						break;
					// Cashbook, Payroll and Stock appear in the message under their enum names
					// unchanged.
					default:
						blockedNominalPeriod = transferType.ToString();
						break;
				}

				// checkIfAnyPeriodBlocked is true when at least one entry is not blocked, so this
				// branch runs only when every entry is blocked. For example, two dates in blocked
				// periods and one in an open period do not reach the throw.
				if (checkIfAnyPeriodBlocked == false)
				{
					// In report mode the method carries on and returns the periods instead of
					// throwing.
					if (doGenerateReport == false)
					{
						// The message names the ledger label chosen above, for example S/L for a
						// sales transfer.
						throw new DipValidationException("Untransferred transactions have been identified that have a Nominal Posting Date that relates to a blocked or closed period.\nPlease run the "+ blockedNominalPeriod + " Transfer again selecting the Report only option to obtain details of the untransferred transactions.");
					}
				}

				// 3.
				foreach (OpaEnabledNclnddModel item in distinctNlclnddModelList.OrderBy(n => n.PeriodStartDate))
				{
					// Entries are deduplicated on period start date. Unmatched dates all share the
					// default start date and collapse into one entry.
					if (!distinctNlclnddSavedModelList.Exists(n => n.PeriodStartDate == item.PeriodStartDate))
					{
						// Fresh copies are stored and NlpTransferDate is not copied, so the result
						// describes periods rather than dates. For example, dates 3 Jan, 20 Jan
						// and 5 Feb in monthly periods give two entries, January then February.
						var savedItem = new OpaEnabledNclnddModel();

						savedItem.CurrentPeriod = item.CurrentPeriod;
						savedItem.CurrentYear = item.CurrentYear;
						savedItem.PeriodEndDate = item.PeriodEndDate;
						savedItem.PeriodStartDate = item.PeriodStartDate;
						savedItem.PeriodDescription = item.PeriodDescription;
						savedItem.IsPeriodBlocked = item.IsPeriodBlocked;

						distinctNlclnddSavedModelList.Add(savedItem);
					}
				}
			}

			LogTrace($"Finished {nameof(BuildDistinctOpaEnabledNclnddModel)}().");
			return distinctNlclnddSavedModelList;
		}

		/// <summary>
		/// Applies one posting to the account's balance columns. The period balance always moves.
		/// Foreign columns move only for foreign-currency accounts. Debit and credit totals take
		/// the absolute value, so the sign only decides which side is increased.
		/// </summary>
		public void UpdateNominalAccount(CompanyDatabase companyContext, string account, string costCentre, decimal value,
                decimal foreignValue, bool isCreditPosting, bool isForeignCurrency, bool isForeignCreditAccount,
                bool postingToCurrentYear, bool postingToCurrentPeriod, bool postingToPreviousPeriod, decimal currentPeriod)
		{
			LogTrace($"Starting {nameof(UpdateNominalAccount)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			// The account must exist for this account and cost centre pair. A missing row throws
			// rather than skipping, so a posting never updates history or types for an account
			// that has no row.
			var nominalAccount = companyContext.NominalAccounts.Where(n => n.NominalAccountCode == account && n.CostCentreCode == costCentre).FirstOrDefault();

			if (nominalAccount == null)
			{
				throw new Exception("Could not find nominal account in nacnt Account = " + account + ", CostCentre = " + costCentre + ".");
			}

			// Current-year postings go to the per-period columns. Anything else goes to the
			// last-year per-period columns for the same period number.
			if (postingToCurrentYear)
			{
				// The signed value is added, so a credit lowers the balance. For example, period 4
				// updates BalancePeriod4, or BalanceLastYearPeriod4 when the posting is not for
				// the current year.
				UpdateNominalAccountCurrentValue(companyContext, nominalAccount, value, currentPeriod, "BalancePeriod");
			}
			else
			{
				UpdateNominalAccountCurrentValue(companyContext, nominalAccount, value, currentPeriod, "BalanceLastYearPeriod");
			}

			if (isForeignCurrency)
			{
				if (postingToCurrentYear)
				{
					// The foreign columns follow the same year rule but take foreignValue instead
					// of value.
					UpdateNominalAccountCurrentValue(companyContext, nominalAccount, foreignValue, currentPeriod, "ForeignBalancePeriod");

				}
				else
				{
					UpdateNominalAccountCurrentValue(companyContext, nominalAccount, foreignValue, currentPeriod, "ForeignBalanceLastYearPeriod");
				}
			}

			// Period-to-date totals move only when the posting is in both the current year and the
			// current period.
			if (postingToCurrentPeriod == true && postingToCurrentYear == true)
			{
				// For example, -75 with isCreditPosting adds 75 to CreditPeriodToDate, and the
				// same -75 without it adds 75 to DebitPeriodToDate.
				if (isCreditPosting)
				{
					UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(value), 0.00M, "CreditPeriodToDate");
				}
				else
				{
					UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(value), 0.00M, "DebitPeriodToDate");
				}

				if (isForeignCurrency)
				{
					// The foreign side is chosen by isForeignCreditAccount, independently of
					// isCreditPosting, so the base and foreign totals can move on different sides.
					if (isForeignCreditAccount)
					{
						UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(foreignValue), 0.00M, "ForeignCreditPeriodToDate");
					}
					else
					{
						UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(foreignValue), 0.00M, "ForeignDebitPeriodToDate");
					}
				}
			}

			// A current-year posting into a later period, with neither the current nor the
			// previous flag set, moves only its per-period balance columns.
			if (postingToCurrentYear)
			{
				// Year-to-date totals also take postings into earlier periods of the current year.
				// Postings into later periods leave them untouched.
				if (postingToCurrentPeriod || postingToPreviousPeriod)
				{
					if (isCreditPosting)
					{
						UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(value), 0.00M, "CreditYearToDate");
					}
					else
					{
						UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(value), 0.00M, "DebitYearToDate");
					}

					if (isForeignCurrency)
					{
						if (isForeignCreditAccount)
						{
							UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(foreignValue), 0.00M, "ForeignCreditYearToDate");
						}
						else
						{
							UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(foreignValue), 0.00M, "ForeignDebitYearToDate");
						}
					}
				}
			}
			else
			{
				// Postings outside the current year feed the previous-year debit and credit totals
				// instead of the year-to-date totals.
				if (isCreditPosting)
				{
					// Previous-year totals move for every posting outside the current year,
					// whatever the current and previous period flags say.
					UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(value), 0.00M, "CreditPreviousYear");
				}
				else
				{
					UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(value), 0.00M, "DebitPreviousYear");
				}

				if (isForeignCurrency)
				{
					if (isForeignCreditAccount)
					{
						UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(foreignValue), 0.00M, "ForeignCreditPreviousYear");
					}
					else
					{
						UpdateNominalAccountCurrentValue(companyContext, nominalAccount, Math.Abs(foreignValue), 0.00M, "ForeignDebitPreviousYear");
					}
				}
			}

			// One save covers every column changed above. The entity is then detached so the next
			// posting reads a fresh row and not the cached one.
			DipUtil.SaveChanges(companyContext);
			companyContext.Entry(nominalAccount).State = System.Data.Entity.EntityState.Detached;
            nominalAccount = null;

			LogTrace($"Finished {nameof(UpdateNominalAccount)}().");
		}
		
		/// <summary>
		/// Sets every type and subtype balance to zero in one save. The entities stay tracked
		/// afterwards.
		/// </summary>
		public virtual void TidyNominalResetTypeSubTypes(CompanyDatabase companyContext)
		{
			LogTrace($"Starting {nameof(TidyNominalResetTypeSubTypes)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			// Every row of both tables is loaded and tracked; there is no filter.
			List<NominalType> lstNominalType = companyContext.NominalTypes.ToList();
			foreach (NominalType recNomType in lstNominalType)
			{
				recNomType.Balance = 0;
				recNomType.RecordLastModifiedDate = System.DateTime.Now;
			}

			List<NominalSubType> lstNominalSubType = companyContext.NominalSubTypes.ToList();
			foreach (NominalSubType recNomSubType in lstNominalSubType)
			{
				recNomSubType.Balance = 0;
				recNomSubType.RecordLastModifiedDate = System.DateTime.Now;
			}
			// A single save after both loops writes types and subtypes together.
			DipUtil.SaveChanges(companyContext);

			LogTrace($"Finished {nameof(TidyNominalResetTypeSubTypes)}().");
		}

		/// <summary>
		/// Re-dates reversing journal transactions and details up to the options year into the
		/// period that contains their entry date. When asked, it also clears their reversing flag.
		/// Nothing happens if the supplied calendar is empty.
		/// </summary>
		public virtual void TidyNominalTransactionAndDetails(CompanyDatabase companyContext, bool updateReversingJournals, bool opaInUse, List<YearCalendarModel> currentYearCalendarModelList)
		{
			LogTrace($"Starting {nameof(TidyNominalTransactionAndDetails)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			// The full calendar is shared by both passes, so it is read at most once per call,
			// unless it comes back empty, in which case each miss reads it again.
			var yearCalendarModel = new List<YearCalendarModel>();

			if (currentYearCalendarModelList.Count > 0)
			{
				// These are read with tracking, so the saves through the same context below
				// persist the changes.
				List<NominalTransaction> lstNominalTransactionModel = companyContext.NominalTransactions.Where(t => t.Year <= NominalOptions.Year && t.ReversingJournal == true).ToList();

				// NominalOptions must already be loaded, since its Year is read for both filters.
				// Both lists are loaded before anything is changed.
				List<NominalTranDetail> lstNominalTransactionDetailModel = companyContext.NominalTranDetails.Where(t => t.Year <= NominalOptions.Year && t.ReversingJournal == true).ToList();

				YearCalendarModel currentYearCalendarModelRow;
				decimal period, year;
				foreach (NominalTransaction ntran in lstNominalTransactionModel)
				{
					// The supplied calendar is searched first, both bounds inclusive, and the
					// first matching row wins.
					currentYearCalendarModelRow = currentYearCalendarModelList.Where(t => t.StartDate <= ntran.EntryDate && t.EndDate >= ntran.EntryDate).FirstOrDefault();
					period = 0.00M;
					year = 0.00M;

					if (opaInUse)
					{
						if (currentYearCalendarModelRow == null)
						{
							// The full calendar is loaded once, lazily, only when the current-year
							// calendar does not cover an entry date.
							if (yearCalendarModel.Count < 1)
							{
								// With period control and both filters zero, GetYearCalendarModel
								// returns every calendar row of every year.
								yearCalendarModel = GetYearCalendarModel(companyContext, opaInUse, 0, 0);
							}

							currentYearCalendarModelRow = yearCalendarModel.Where(t => t.StartDate <= ntran.EntryDate && t.EndDate >= ntran.EntryDate).FirstOrDefault();
						}

						// Entries whose date falls in no calendar period are left unchanged.
						if (currentYearCalendarModelRow != null)
						{
							period = currentYearCalendarModelRow.Period;
							year = currentYearCalendarModelRow.Year;

							// With period control, the reversing flag is cleared only for journals
							// in or before the current period, and only when
							// updateReversingJournals is set.
							bool updateRecurringInMonth = ntran.ReversingJournal == true && ntran.Period <= NominalOptions.PeriodNumber ? true : false;

							// Every loaded row has ReversingJournal set, so clearing depends only
							// on the period test, which uses the row's period before it is
							// changed. For example, with options period 4, a journal in period 3
							// has its flag cleared when updateReversingJournals is set, while one
							// in period 5 whose period and year already match is left untouched.
							if (ntran.Period != period || ntran.Year != year || (updateReversingJournals == true && updateRecurringInMonth))
							{
								if (updateReversingJournals == true && updateRecurringInMonth)
								{
									ntran.ReversingJournal = false;
									ntran.Period = period;
									ntran.Year = year;
									ntran.RecordLastModifiedDate = System.DateTime.Now;
								}
								else
								{
									ntran.Period = period;
									ntran.Year = year;
									ntran.RecordLastModifiedDate = System.DateTime.Now;
								}
							}
						}
					}
					else // opa not in use
					{
						// An entry outside the supplied calendar is moved only when its date is
						// after EndOfYear; when EndOfYear is null that comparison is false and the
						// entry is left alone.
						if (currentYearCalendarModelRow == null)
						{
							// Without period control, entries after the year end go to period 1 of
							// the options year. Earlier unmatched entries are left unchanged.
							if (ntran.EntryDate > NominalOptions.EndOfYear)
							{
								// The row built here carries only a period and a year; its dates
								// are never read.
								currentYearCalendarModelRow = new YearCalendarModel();
								currentYearCalendarModelRow.Period = 1;
								currentYearCalendarModelRow.Year = NominalOptions.Year;
							}
						}

						if (currentYearCalendarModelRow != null)
						{
							period = currentYearCalendarModelRow.Period;
							year = currentYearCalendarModelRow.Year;

							// Any reversing entry qualifies here, so it is rewritten even when its
							// period and year already match.
							if (ntran.Period != period || ntran.Year != year || ntran.ReversingJournal == true)
							{
								// The year is never moved back. The later of the entry's year and
								// the options year is kept; for example, entry year 2 with options
								// year 1 stays at 2.
								var nominalTransactionYear = NominalOptions.Year < ntran.Year ? ntran.Year : NominalOptions.Year;

								// Here the flag is cleared for every matched reversing entry when
								// updateReversingJournals is set, with no period limit.
								if (updateReversingJournals)
								{
									ntran.ReversingJournal = false;
									ntran.Period = period;
									ntran.Year = nominalTransactionYear;
									ntran.RecordLastModifiedDate = System.DateTime.Now;
								}
								else
								{
									ntran.Period = period;
									ntran.Year = nominalTransactionYear;
									ntran.RecordLastModifiedDate = System.DateTime.Now;
								}
							}
						}
					}
				}

				// Transactions are saved before details are processed, so a failure in the detail
				// pass leaves the transaction changes in place.
				DipUtil.SaveChanges(companyContext);

				// The detail pass repeats the transaction rules so that detail rows end up with
				// the same period and year as their transactions.
				foreach (NominalTranDetail ndetail in lstNominalTransactionDetailModel)
				{
					currentYearCalendarModelRow = currentYearCalendarModelList.Where(t => t.StartDate <= ndetail.EntryDate && t.EndDate >= ndetail.EntryDate).FirstOrDefault();
					period = 0.00M;
					year = 0.00M;

					if (opaInUse)
					{
						if (currentYearCalendarModelRow == null)
						{
							// The full calendar loaded during the transaction pass is reused here
							// rather than read again.
							if (yearCalendarModel.Count < 1)
							{
								yearCalendarModel = GetYearCalendarModel(companyContext, opaInUse, 0, 0);
							}

							currentYearCalendarModelRow = yearCalendarModel.Where(t => t.StartDate <= ndetail.EntryDate && t.EndDate >= ndetail.EntryDate).FirstOrDefault();
						}

						if (currentYearCalendarModelRow != null)
						{
							period = currentYearCalendarModelRow.Period;
							year = currentYearCalendarModelRow.Year;

							// Same period test as for transactions, applied to the detail row's
							// own period before it is changed.
							bool updateReversingInMonth = ndetail.ReversingJournal == true && ndetail.Period <= NominalOptions.PeriodNumber ? true : false;

							if (ndetail.Period != period || ndetail.Year != year || (updateReversingJournals == true && updateReversingInMonth))
							{
								if (updateReversingJournals == true && updateReversingInMonth)
								{
									ndetail.ReversingJournal = false;
									ndetail.Period = period;
									ndetail.Year = year;
									ndetail.RecordLastModifiedDate = System.DateTime.Now;
								}
								else
								{
									ndetail.Period = period;
									ndetail.Year = year;
									ndetail.RecordLastModifiedDate = System.DateTime.Now;
								}
							}
						}
					}
					else // opa not in use
					{
						if (currentYearCalendarModelRow == null)
						{
							if (ndetail.EntryDate > NominalOptions.EndOfYear)
							{
								currentYearCalendarModelRow = new YearCalendarModel();

								currentYearCalendarModelRow.Period = 1;
								currentYearCalendarModelRow.Year = NominalOptions.Year;
							}
						}

						if (currentYearCalendarModelRow != null)
						{
							period = currentYearCalendarModelRow.Period;
							year = currentYearCalendarModelRow.Year;

							if (ndetail.Period != period || ndetail.Year != year || ndetail.ReversingJournal == true)
							{
								var nominalTransactionDetailYear = NominalOptions.Year < ndetail.Year ? ndetail.Year : NominalOptions.Year;

								if (updateReversingJournals)
								{
									ndetail.ReversingJournal = false;
									ndetail.Period = period;
									ndetail.Year = nominalTransactionDetailYear;
									ndetail.RecordLastModifiedDate = System.DateTime.Now;
								}
								else
								{
									ndetail.Period = period;
									ndetail.Year = nominalTransactionDetailYear;
									ndetail.RecordLastModifiedDate = System.DateTime.Now;
								}
							}
						}
					}
				}

				// Second save, holding the detail changes only.
				DipUtil.SaveChanges(companyContext);
			}

			LogTrace($"Finished {nameof(TidyNominalTransactionAndDetails)}().");
		}

		/// <summary>
		/// A year of zero means the options year. Headers with record status 2 do not count.
		/// </summary>
		public bool IsOpaYearExistsInCalendar(CompanyDatabase companyContext, decimal year = 0)
		{
			LogTrace($"Starting {nameof(IsOpaYearExistsInCalendar)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			var recordExists = false;
			// Zero is replaced by the options year, so NominalOptions is needed only in that case.
			if (year == 0.00M)
			{
				year = NominalOptions.Year;
			}

			// Header rows, not detail rows, are checked. For example, a year whose only header has
			// status 2 is reported as absent.
			recordExists = companyContext.NominalCalendarHeaders.Any(h => h.Year == year && h.RecordStatus != 2);

			LogTrace($"Finished {nameof(IsOpaYearExistsInCalendar)}().");
			return recordExists;
		}

		#endregion

		#region PRIVATE METHODS 

		/// <summary>
		/// Adds value to one numeric property of the tracked account entity, which is chosen by
		/// name at run time. Nothing is saved here. The caller saves once after all the columns
		/// have been adjusted, so every column lands in a single save.
		/// </summary>
		private void UpdateNominalAccountCurrentValue(CompanyDatabase companyContext, NominalAccount nominalAccount, decimal value, decimal currentPeriod, string nominalAccountProperty)
		{
			LogTrace($"Starting {nameof(UpdateNominalAccountCurrentValue)}(). NominalAccountProperty = {nominalAccountProperty}, Period = {currentPeriod}, Value = {value}.");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			var columnToPopulate = string.Empty;

			// A non-zero period is appended to the property name. For example, "BalancePeriod"
			// with period 3 becomes "BalancePeriod3". A zero period means the name is used as
			// given, which is how the to-date and previous-year totals are addressed. The period is
			// taken as a whole number, since a decimal keeps its scale when formatted (3.00M would
			// give "BalancePeriod3.00").
			if (currentPeriod != 0.00M)
			{
				columnToPopulate = string.Format("{0}{1}", nominalAccountProperty, (int)currentPeriod);
			}
			else
			{
				columnToPopulate = nominalAccountProperty;
			}

			// The current value is read through the change tracker by property name, so the name
			// must match a mapped property exactly or the lookup throws.
			var currentValue = decimal.Parse(companyContext.Entry(nominalAccount).Property(columnToPopulate).CurrentValue.ToString());
			// The value travels through ToString and decimal.Parse, both using the current
			// culture. A null column value fails at ToString. For example, BalancePeriod4 at
			// 120.50 with -20 becomes 100.50.
			var newValue = currentValue + value;

			companyContext.Entry(nominalAccount).Property(columnToPopulate).CurrentValue = newValue;
			// Marking the property modified makes sure the save writes this column even though it
			// was set by name rather than through the typed property.
			companyContext.Entry(nominalAccount).Property(columnToPopulate).IsModified = true;

			LogTrace($"Finished {nameof(UpdateNominalAccountCurrentValue)}(). Property {columnToPopulate}, Original Value = {currentValue}, New Value {newValue}.");
		}

		/// <summary>
		/// Adds one posting to the matching history row or creates one. job goes to
		/// NominalDepartmentCode and project to NominalProjectCode. Each call saves and detaches on
		/// its own, so consecutive postings to the same key each reload the row from the database.
		/// </summary>
		private void UpdateNominalHistory(CompanyDatabase companyContext, string account, string costCentre, decimal year, decimal period,
										 string type, string subtype, string job, string project, decimal balance, decimal fbalance, bool updateHistoricalFBalance)
		{
			LogTrace($"Starting {nameof(UpdateNominalHistory)}().");

			if (companyContext == null)
			{
				throw new Exception("Company Context must not be null.");
			}

			// If duplicates match, the row with the highest RecordId is the one updated.
			var nominalHistory = companyContext.NominalHistories.Where(nh => nh.NominalAccountCode == account && 
															 nh.CostCentreCode == costCentre &&
															 nh.Year == year &&
															 nh.Period == period &&
															 nh.TypeCode == type &&
															 nh.SubTypeCode == subtype &&
															 nh.NominalDepartmentCode == job &&
															 nh.NominalProjectCode == project &&
															 nh.RecordType == 1).OrderByDescending(nh => nh.RecordId).FirstOrDefault();
			

			if (nominalHistory != null)
			{
				nominalHistory.Balance = nominalHistory.Balance + balance;
				// The foreign balance changes only for foreign-currency postings. It stays unset
				// on new rows otherwise.
				if (updateHistoricalFBalance)
				{
					nominalHistory.ForeignCurrencyBalance = nominalHistory.ForeignCurrencyBalance + fbalance;
				}

				// Only positive values add to Debit. Credit is always recomputed as Balance minus
				// Debit. For example, balance 100 and debit 100, then a posting of -30, gives
				// balance 70, debit 100 and credit -30.
				if (balance > 0.00M)
				{
					// Debit only ever grows on this path; a negative posting never lowers it,
					// which is why Credit is recomputed from the balance rather than added to.
					nominalHistory.Debit = nominalHistory.Debit + balance;
				}

				nominalHistory.Credit = nominalHistory.Balance - nominalHistory.Debit;
				nominalHistory.RecordLastModifiedDate = System.DateTime.Now;

				LogTrace($"Updating Nominal History. Id = {nominalHistory.RecordId}, Account = {account}, Cost Centre = {costCentre.Trim()}, Year = {year}, Period = {period}, Type = {type}, SubType = {subtype}, Job = {job}, Project = {project}, Balance = {balance}.");

				DipUtil.SaveChanges(companyContext);
				companyContext.Entry(nominalHistory).State = System.Data.Entity.EntityState.Detached;
				nominalHistory = null;
			}
			else
			{
				// A new row starts with a zero budget and record type 1, so the lookup above finds
				// it on the next posting.
				nominalHistory = companyContext.GetNewNominalHistory(true, true);

				// GetNewNominalHistory supplies the entity; only the fields set below are filled
				// from the posting, and RecordId stays as that call leaves it.
				nominalHistory.NominalAccountCode = account;
				nominalHistory.Balance = balance;
				nominalHistory.Budget = 0.00M;
				nominalHistory.CostCentreCode = costCentre;

				// Debit is set only for positive values; otherwise it keeps what
				// GetNewNominalHistory gave it, and Credit is computed from that. For example, -50
				// with a zero starting Debit gives Credit -50.
				if (balance > 0.00M)
				{
					nominalHistory.Debit = balance;
				}

				nominalHistory.Credit = nominalHistory.Balance - nominalHistory.Debit;

				if (updateHistoricalFBalance)
				{
					nominalHistory.ForeignCurrencyBalance = fbalance;
				}

				nominalHistory.NominalDepartmentCode = job;
				nominalHistory.NominalProjectCode = project;
				nominalHistory.Period = period;
				nominalHistory.SubTypeCode = subtype;
				nominalHistory.TypeCode = type;
				nominalHistory.Year = year;

				nominalHistory.RecordCreationDate = System.DateTime.Now;
				nominalHistory.RecordLastModifiedDate = System.DateTime.Now;

				nominalHistory.RecordType = 1;

				// RecordId is logged before the insert is saved, so the log shows whatever value
				// the new entity holds at that point.
				LogTrace($"Creating Nominal History. RecordId = {nominalHistory.RecordId}, Account = {account}, Cost Centre = {costCentre}, Year = {year}, Period = {period}, Type = {type}, SubType = {subtype}, Job = {job}, Project = {project}, Balance = {balance}.");

				companyContext.NominalHistories.Add(nominalHistory);
				DipUtil.SaveChanges(companyContext);
				companyContext.Entry(nominalHistory).State = System.Data.Entity.EntityState.Detached;
				nominalHistory = null;
			}

			LogTrace($"Finished {nameof(UpdateNominalHistory)}().");
		}

		#endregion

		#endregion

		#endregion
	}
}
