using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// All columns below map onto this table by the names in their Column attributes.
    /// </summary>
    [Table( "frwssmp" )]
    public class PayrollStatutoryPaymentSetting : CoreModelClass
    {
        /// <summary>
        /// Must match the Table attribute and GetDatabaseTableName; the three are kept in step by
        /// hand.
        /// </summary>
        public override string GetTableName()
        {
            return "frwssmp";
        }

        /// <summary>
        /// Static form of the table name, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "frwssmp";
        }

        /// <summary>
        /// Parameterless constructor for the data layer; it sets no dates, status or id, so
        /// RecordStatus starts at 0, which RecordStatusType reports as UnknownType.
        /// </summary>
        public PayrollStatutoryPaymentSetting()
        {
        }

        /// <summary>
        /// Default values are applied before the id, and each step is optional so a record loaded
        /// or filled by the caller can skip either one. The parent context is kept so copies made
        /// from this record can be created through it.
        /// </summary>
        public PayrollStatutoryPaymentSetting( Context.SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId )
        {
            ParentContext = parentContext;
            if( setDefaultValues )
                SetDefaultValues();
            if( setRecordNewId )
                SetNewRecordId();
        }

        /// <summary>
        /// A new record starts as active (1) with both dates set to the current time, satisfying
        /// the required date and state columns.
        /// </summary>
        public void SetDefaultValues()
        {
            // Now is called twice, so the two dates can differ slightly on the same record.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing RecordId, so calling it on a stored record gives it a new
        /// identity.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy with this record as the source; no values move until the request is
        /// completed.
        /// </summary>
        public PayrollStatutoryPaymentSetting.PayrollStatutoryPaymentSettingCopyRecordRequest CopyRecord()
        {
            return new PayrollStatutoryPaymentSetting.PayrollStatutoryPaymentSettingCopyRecordRequest( this );
        }

        /// <summary>
        /// Fluent request returned by CopyRecord. Chain WithFields or ExceptFields, then finish
        /// with Into for an existing record or AsPayrollStatutoryPaymentSetting for a new one;
        /// nothing is copied until one of those is called.
        /// </summary>
        public class PayrollStatutoryPaymentSettingCopyRecordRequest
        {
            private PayrollStatutoryPaymentSetting ParentEntity { get; set; }
            /// <summary>
            /// Never assigned or read in this class.
            /// </summary>
            private PayrollStatutoryPaymentSetting TemplateSalesAccount { get; set; }
            private List<PayrollStatutoryPaymentSetting.Fields> IncludedFields { get; set; } = new List<PayrollStatutoryPaymentSetting.Fields>();
            private List<PayrollStatutoryPaymentSetting.Fields> ExcludedFields { get; set; } = new List<PayrollStatutoryPaymentSetting.Fields>();

            public PayrollStatutoryPaymentSettingCopyRecordRequest( PayrollStatutoryPaymentSetting entity )
            {
                this.ParentEntity = entity;
            }

            public PayrollStatutoryPaymentSetting.PayrollStatutoryPaymentSettingCopyRecordRequest WithFields( PayrollStatutoryPaymentSetting.Fields field, params PayrollStatutoryPaymentSetting.Fields[] fields )
            {
                // Each call replaces the previous inclusion list rather than adding to it, so
                // WithFields(A).WithFields(B) copies only B. The first argument is required so the
                // list can never be set empty by this method, which would otherwise mean copy
                // everything.
                IncludedFields = fields.ToList();
                IncludedFields.Add( field );

                return this;
            }

            public PayrollStatutoryPaymentSetting.PayrollStatutoryPaymentSettingCopyRecordRequest ExceptFields( PayrollStatutoryPaymentSetting.Fields field, params PayrollStatutoryPaymentSetting.Fields[] fields )
            {
                // Each call replaces the previous exclusion list, so
                // ExceptFields(A).ExceptFields(B) still copies A. Inclusion and exclusion can be
                // combined, and exclusion takes precedence in Into.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add( field );

                return this;
            }

            /// <summary>
            /// Copies the selected values from the source entity onto the given record. RecordId,
            /// RecordCreationDate and RecordLastModifiedDate are never copied, so the target keeps
            /// its own identity and timestamps. Passing null throws on the first field that is
            /// copied.
            /// </summary>
            public void Into( PayrollStatutoryPaymentSetting template )
            {
                // A field is copied only when it is not in ExcludedFields and either
                // IncludedFields is empty or lists it; exclusion wins when a field appears in both
                // lists. With no WithFields or ExceptFields call every field below is copied. The
                // empty branch is the skip case.
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.RecordStatus ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.RecordStatus ) ) ) { } else template.RecordStatus = ParentEntity.RecordStatus;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmApstwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmApstwks ) ) ) { } else template.WmApstwks = ParentEntity.WmApstwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAsphigh ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAsphigh ) ) ) { } else template.WmAsphigh = ParentEntity.WmAsphigh;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAsplow ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAsplow ) ) ) { } else template.WmAsplow = ParentEntity.WmAsplow;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspmwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspmwks ) ) ) { } else template.WmAspmwks = ParentEntity.WmAspmwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspndys ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspndys ) ) ) { } else template.WmAspndys = ParentEntity.WmAspndys;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspswks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspswks ) ) ) { } else template.WmAspswks = ParentEntity.WmAspswks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmAspwks ) ) ) { } else template.WmAspwks = ParentEntity.WmAspwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmClosswk ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmClosswk ) ) ) { } else template.WmClosswk = ParentEntity.WmClosswk;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmContwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmContwks ) ) ) { } else template.WmContwks = ParentEntity.WmContwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmHighper ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmHighper ) ) ) { } else template.WmHighper = ParentEntity.WmHighper;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmHighwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmHighwks ) ) ) { } else template.WmHighwks = ParentEntity.WmHighwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmLowamt ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmLowamt ) ) ) { } else template.WmLowamt = ParentEntity.WmLowamt;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmLowwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmLowwks ) ) ) { } else template.WmLowwks = ParentEntity.WmLowwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMaxpiw ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMaxpiw ) ) ) { } else template.WmMaxpiw = ParentEntity.WmMaxpiw;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMaxspwk ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMaxspwk ) ) ) { } else template.WmMaxspwk = ParentEntity.WmMaxspwk;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMedwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMedwks ) ) ) { } else template.WmMedwks = ParentEntity.WmMedwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMinval ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMinval ) ) ) { } else template.WmMinval = ParentEntity.WmMinval;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMppst ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMppst ) ) ) { } else template.WmMppst = ParentEntity.WmMppst;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMppwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMppwks ) ) ) { } else template.WmMppwks = ParentEntity.WmMppwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMpstwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmMpstwks ) ) ) { } else template.WmMpstwks = ParentEntity.WmMpstwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmNtfydys ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmNtfydys ) ) ) { } else template.WmNtfydys = ParentEntity.WmNtfydys;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmNumber ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmNumber ) ) ) { } else template.WmNumber = ParentEntity.WmNumber;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPendwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPendwks ) ) ) { } else template.WmPendwks = ParentEntity.WmPendwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPillwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPillwks ) ) ) { } else template.WmPillwks = ParentEntity.WmPillwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPiwdys ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPiwdys ) ) ) { } else template.WmPiwdys = ParentEntity.WmPiwdys;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPiwlink ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPiwlink ) ) ) { } else template.WmPiwlink = ParentEntity.WmPiwlink;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPpldyni ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPpldyni ) ) ) { } else template.WmPpldyni = ParentEntity.WmPpldyni;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPpndwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmPpndwks ) ) ) { } else template.WmPpndwks = ParentEntity.WmPpndwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd1fr ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd1fr ) ) ) { } else template.WmQd1fr = ParentEntity.WmQd1fr;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd2fr ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd2fr ) ) ) { } else template.WmQd2fr = ParentEntity.WmQd2fr;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd3fr ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd3fr ) ) ) { } else template.WmQd3fr = ParentEntity.WmQd3fr;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd4fr ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd4fr ) ) ) { } else template.WmQd4fr = ParentEntity.WmQd4fr;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd5fr ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd5fr ) ) ) { } else template.WmQd5fr = ParentEntity.WmQd5fr;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd6fr ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd6fr ) ) ) { } else template.WmQd6fr = ParentEntity.WmQd6fr;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd7fr ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQd7fr ) ) ) { } else template.WmQd7fr = ParentEntity.WmQd7fr;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQualwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmQualwks ) ) ) { } else template.WmQualwks = ParentEntity.WmQualwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRegcper ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRegcper ) ) ) { } else template.WmRegcper = ParentEntity.WmRegcper;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRegrper ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRegrper ) ) ) { } else template.WmRegrper = ParentEntity.WmRegrper;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRpsmp ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRpsmp ) ) ) { } else template.WmRpsmp = ParentEntity.WmRpsmp;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRpssp ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmRpssp ) ) ) { } else template.WmRpssp = ParentEntity.WmRpssp;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSaphigh ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSaphigh ) ) ) { } else template.WmSaphigh = ParentEntity.WmSaphigh;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSaplow ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSaplow ) ) ) { } else template.WmSaplow = ParentEntity.WmSaplow;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSapwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSapwks ) ) ) { } else template.WmSapwks = ParentEntity.WmSapwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSercper ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSercper ) ) ) { } else template.WmSercper = ParentEntity.WmSercper;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSerrper ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSerrper ) ) ) { } else template.WmSerrper = ParentEntity.WmSerrper;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSnlphi ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSnlphi ) ) ) { } else template.WmSnlphi = ParentEntity.WmSnlphi;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSnlplo ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSnlplo ) ) ) { } else template.WmSnlplo = ParentEntity.WmSnlplo;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpbhigh ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpbhigh ) ) ) { } else template.WmSpbhigh = ParentEntity.WmSpbhigh;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpblow ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpblow ) ) ) { } else template.WmSpblow = ParentEntity.WmSpblow;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpbpnih ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpbpnih ) ) ) { } else template.WmSpbpnih = ParentEntity.WmSpbpnih;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpbpnil ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpbpnil ) ) ) { } else template.WmSpbpnil = ParentEntity.WmSpbpnil;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpphigh ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpphigh ) ) ) { } else template.WmSpphigh = ParentEntity.WmSpphigh;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSppldys ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSppldys ) ) ) { } else template.WmSppldys = ParentEntity.WmSppldys;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpplow ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSpplow ) ) ) { } else template.WmSpplow = ParentEntity.WmSpplow;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSppndys ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSppndys ) ) ) { } else template.WmSppndys = ParentEntity.WmSppndys;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSppwks ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSppwks ) ) ) { } else template.WmSppwks = ParentEntity.WmSppwks;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSsprecp ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmSsprecp ) ) ) { } else template.WmSsprecp = ParentEntity.WmSsprecp;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmWaitdys ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmWaitdys ) ) ) { } else template.WmWaitdys = ParentEntity.WmWaitdys;
                if ( ExcludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmWarnssp ) || ( IncludedFields.Count != 0 && !IncludedFields.Contains( PayrollStatutoryPaymentSetting.Fields.WmWarnssp ) ) ) { } else template.WmWarnssp = ParentEntity.WmWarnssp;
            }

            /// <summary>
            /// Builds a new record and copies the selected fields into it, so the source record is
            /// left unchanged.
            /// </summary>
            public PayrollStatutoryPaymentSetting AsPayrollStatutoryPaymentSetting()
            {
                // With a context, the new record comes from the context with default values off
                // and a fresh id on, so its dates stay unset unless copied elsewhere; RecordStatus
                // is filled by Into unless excluded. Without a context it is a bare instance with
                // no id.
                var entity = ParentEntity.ParentContext != null ? ((Context.SystemDatabase)ParentEntity.ParentContext).GetNewPayrollStatutoryPaymentSetting( false, true ) : new PayrollStatutoryPaymentSetting();
                Into( entity );
                return entity;
            }
        }

        /// <summary>
        /// Selects fields for CopyRecord requests. It lists RecordStatus and the wm_ columns only;
        /// the id and date columns cannot be named, which matches Into never copying them. Adding a
        /// column needs a member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            RecordStatus,
            WmApstwks,
            WmAsphigh,
            WmAsplow,
            WmAspmwks,
            WmAspndys,
            WmAspswks,
            WmAspwks,
            WmClosswk,
            WmContwks,
            WmHighper,
            WmHighwks,
            WmLowamt,
            WmLowwks,
            WmMaxpiw,
            WmMaxspwk,
            WmMedwks,
            WmMinval,
            WmMppst,
            WmMppwks,
            WmMpstwks,
            WmNtfydys,
            WmNumber,
            WmPendwks,
            WmPillwks,
            WmPiwdys,
            WmPiwlink,
            WmPpldyni,
            WmPpndwks,
            WmQd1fr,
            WmQd2fr,
            WmQd3fr,
            WmQd4fr,
            WmQd5fr,
            WmQd6fr,
            WmQd7fr,
            WmQualwks,
            WmRegcper,
            WmRegrper,
            WmRpsmp,
            WmRpssp,
            WmSaphigh,
            WmSaplow,
            WmSapwks,
            WmSercper,
            WmSerrper,
            WmSnlphi,
            WmSnlplo,
            WmSpbhigh,
            WmSpblow,
            WmSpbpnih,
            WmSpbpnil,
            WmSpphigh,
            WmSppldys,
            WmSpplow,
            WmSppndys,
            WmSppwks,
            WmSsprecp,
            WmWaitdys,
            WmWarnssp
        }

        /// <summary>
        /// Statutory Payment Settings.wm_number (type: Decimal)<br />
        /// Statutory Payment Settings.wm_number description: No db comment available<br />
        /// Statutory Payment Settings.wm_number constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_number" )]
        [Display( Name = "Wm_number" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmNumber { get; set; }
        /// <summary>
        /// Each underscore property below keeps the raw column name compilable only as an error,
        /// pointing callers at the mapped property; it is NotMapped so it never reaches the table.
        /// </summary>
        [NotMapped]
        [Obsolete( "Use property 'WmNumber' instead.", true )]
        public virtual decimal _wm_number { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_waitdys (type: Decimal)<br />
        /// Statutory Payment Settings.wm_waitdys description: No db comment available<br />
        /// Statutory Payment Settings.wm_waitdys constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_waitdys" )]
        [Display( Name = "Wm_waitdys" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmWaitdys { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmWaitdys' instead.", true )]
        public virtual decimal _wm_waitdys { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_piwdys (type: Decimal)<br />
        /// Statutory Payment Settings.wm_piwdys description: No db comment available<br />
        /// Statutory Payment Settings.wm_piwdys constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_piwdys" )]
        [Display( Name = "Wm_piwdys" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmPiwdys { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmPiwdys' instead.", true )]
        public virtual decimal _wm_piwdys { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_piwlink (type: Decimal)<br />
        /// Statutory Payment Settings.wm_piwlink description: No db comment available<br />
        /// Statutory Payment Settings.wm_piwlink constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_piwlink" )]
        [Display( Name = "Wm_piwlink" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmPiwlink { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmPiwlink' instead.", true )]
        public virtual decimal _wm_piwlink { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_maxspwk (type: Decimal)<br />
        /// Statutory Payment Settings.wm_maxspwk description: No db comment available<br />
        /// Statutory Payment Settings.wm_maxspwk constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_maxspwk" )]
        [Display( Name = "Wm_maxspwk" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmMaxspwk { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmMaxspwk' instead.", true )]
        public virtual decimal _wm_maxspwk { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_warnssp (type: Decimal)<br />
        /// Statutory Payment Settings.wm_warnssp description: No db comment available<br />
        /// Statutory Payment Settings.wm_warnssp constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_warnssp" )]
        [Display( Name = "Wm_warnssp" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmWarnssp { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmWarnssp' instead.", true )]
        public virtual decimal _wm_warnssp { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_maxpiw (type: Decimal)<br />
        /// Statutory Payment Settings.wm_maxpiw description: No db comment available<br />
        /// Statutory Payment Settings.wm_maxpiw constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_maxpiw" )]
        [Display( Name = "Wm_maxpiw" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmMaxpiw { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmMaxpiw' instead.", true )]
        public virtual decimal _wm_maxpiw { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_ssprecp (type: Decimal)<br />
        /// Statutory Payment Settings.wm_ssprecp description: No db comment available<br />
        /// Statutory Payment Settings.wm_ssprecp constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_ssprecp" )]
        [Display( Name = "Wm_ssprecp" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSsprecp { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSsprecp' instead.", true )]
        public virtual decimal _wm_ssprecp { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qd1fr (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qd1fr description: No db comment available<br />
        /// Statutory Payment Settings.wm_qd1fr constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_qd1fr" )]
        [Display( Name = "Wm_qd1fr" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQd1fr { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQd1fr' instead.", true )]
        public virtual decimal _wm_qd1fr { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qd2fr (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qd2fr description: No db comment available<br />
        /// Statutory Payment Settings.wm_qd2fr constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_qd2fr" )]
        [Display( Name = "Wm_qd2fr" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQd2fr { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQd2fr' instead.", true )]
        public virtual decimal _wm_qd2fr { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qd3fr (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qd3fr description: No db comment available<br />
        /// Statutory Payment Settings.wm_qd3fr constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_qd3fr" )]
        [Display( Name = "Wm_qd3fr" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQd3fr { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQd3fr' instead.", true )]
        public virtual decimal _wm_qd3fr { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qd4fr (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qd4fr description: No db comment available<br />
        /// Statutory Payment Settings.wm_qd4fr constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_qd4fr" )]
        [Display( Name = "Wm_qd4fr" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQd4fr { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQd4fr' instead.", true )]
        public virtual decimal _wm_qd4fr { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qd5fr (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qd5fr description: No db comment available<br />
        /// Statutory Payment Settings.wm_qd5fr constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_qd5fr" )]
        [Display( Name = "Wm_qd5fr" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQd5fr { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQd5fr' instead.", true )]
        public virtual decimal _wm_qd5fr { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qd6fr (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qd6fr description: No db comment available<br />
        /// Statutory Payment Settings.wm_qd6fr constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_qd6fr" )]
        [Display( Name = "Wm_qd6fr" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQd6fr { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQd6fr' instead.", true )]
        public virtual decimal _wm_qd6fr { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qd7fr (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qd7fr description: No db comment available<br />
        /// Statutory Payment Settings.wm_qd7fr constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_qd7fr" )]
        [Display( Name = "Wm_qd7fr" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQd7fr { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQd7fr' instead.", true )]
        public virtual decimal _wm_qd7fr { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_highper (type: Decimal)<br />
        /// Statutory Payment Settings.wm_highper description: No db comment available<br />
        /// Statutory Payment Settings.wm_highper constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_highper" )]
        [Display( Name = "Wm_highper" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmHighper { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmHighper' instead.", true )]
        public virtual decimal _wm_highper { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_lowamt (type: Decimal)<br />
        /// Statutory Payment Settings.wm_lowamt description: No db comment available<br />
        /// Statutory Payment Settings.wm_lowamt constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_lowamt" )]
        [Display( Name = "Wm_lowamt" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmLowamt { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmLowamt' instead.", true )]
        public virtual decimal _wm_lowamt { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_highwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_highwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_highwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_highwks" )]
        [Display( Name = "Wm_highwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmHighwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmHighwks' instead.", true )]
        public virtual decimal _wm_highwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_lowwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_lowwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_lowwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_lowwks" )]
        [Display( Name = "Wm_lowwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmLowwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmLowwks' instead.", true )]
        public virtual decimal _wm_lowwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_regrper (type: Decimal)<br />
        /// Statutory Payment Settings.wm_regrper description: No db comment available<br />
        /// Statutory Payment Settings.wm_regrper constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_regrper" )]
        [Display( Name = "Wm_regrper" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmRegrper { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmRegrper' instead.", true )]
        public virtual decimal _wm_regrper { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_regcper (type: Decimal)<br />
        /// Statutory Payment Settings.wm_regcper description: No db comment available<br />
        /// Statutory Payment Settings.wm_regcper constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_regcper" )]
        [Display( Name = "Wm_regcper" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmRegcper { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmRegcper' instead.", true )]
        public virtual decimal _wm_regcper { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_serrper (type: Decimal)<br />
        /// Statutory Payment Settings.wm_serrper description: No db comment available<br />
        /// Statutory Payment Settings.wm_serrper constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_serrper" )]
        [Display( Name = "Wm_serrper" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSerrper { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSerrper' instead.", true )]
        public virtual decimal _wm_serrper { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_sercper (type: Decimal)<br />
        /// Statutory Payment Settings.wm_sercper description: No db comment available<br />
        /// Statutory Payment Settings.wm_sercper constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_sercper" )]
        [Display( Name = "Wm_sercper" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSercper { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSercper' instead.", true )]
        public virtual decimal _wm_sercper { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_mppwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_mppwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_mppwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_mppwks" )]
        [Display( Name = "Wm_mppwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmMppwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmMppwks' instead.", true )]
        public virtual decimal _wm_mppwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_mpstwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_mpstwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_mpstwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_mpstwks" )]
        [Display( Name = "Wm_mpstwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmMpstwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmMpstwks' instead.", true )]
        public virtual decimal _wm_mpstwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_medwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_medwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_medwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_medwks" )]
        [Display( Name = "Wm_medwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmMedwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmMedwks' instead.", true )]
        public virtual decimal _wm_medwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_qualwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_qualwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_qualwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_qualwks" )]
        [Display( Name = "Wm_qualwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmQualwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmQualwks' instead.", true )]
        public virtual decimal _wm_qualwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_contwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_contwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_contwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_contwks" )]
        [Display( Name = "Wm_contwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmContwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmContwks' instead.", true )]
        public virtual decimal _wm_contwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_pendwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_pendwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_pendwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_pendwks" )]
        [Display( Name = "Wm_pendwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmPendwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmPendwks' instead.", true )]
        public virtual decimal _wm_pendwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_pillwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_pillwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_pillwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_pillwks" )]
        [Display( Name = "Wm_pillwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmPillwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmPillwks' instead.", true )]
        public virtual decimal _wm_pillwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_ntfydys (type: Decimal)<br />
        /// Statutory Payment Settings.wm_ntfydys description: No db comment available<br />
        /// Statutory Payment Settings.wm_ntfydys constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_ntfydys" )]
        [Display( Name = "Wm_ntfydys" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmNtfydys { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmNtfydys' instead.", true )]
        public virtual decimal _wm_ntfydys { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_rpsmp (type: Decimal)<br />
        /// Statutory Payment Settings.wm_rpsmp description: No db comment available<br />
        /// Statutory Payment Settings.wm_rpsmp constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_rpsmp" )]
        [Display( Name = "Wm_rpsmp" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmRpsmp { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmRpsmp' instead.", true )]
        public virtual decimal _wm_rpsmp { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_rpssp (type: Decimal)<br />
        /// Statutory Payment Settings.wm_rpssp description: No db comment available<br />
        /// Statutory Payment Settings.wm_rpssp constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_rpssp" )]
        [Display( Name = "Wm_rpssp" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmRpssp { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmRpssp' instead.", true )]
        public virtual decimal _wm_rpssp { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_minval (type: Boolean)<br />
        /// Statutory Payment Settings.wm_minval description: No db comment available<br />
        /// </summary>
        [Column( "wm_minval" )]
        [Display( Name = "Wm_minval" )]
        public virtual bool WmMinval { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmMinval' instead.", true )]
        public virtual bool _wm_minval { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_mppst (type: Boolean)<br />
        /// Statutory Payment Settings.wm_mppst description: No db comment available<br />
        /// </summary>
        [Column( "wm_mppst" )]
        [Display( Name = "Wm_mppst" )]
        public virtual bool WmMppst { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmMppst' instead.", true )]
        public virtual bool _wm_mppst { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_spphigh (type: Decimal)<br />
        /// Statutory Payment Settings.wm_spphigh description: No db comment available<br />
        /// Statutory Payment Settings.wm_spphigh constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_spphigh" )]
        [Display( Name = "Wm_spphigh" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSpphigh { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSpphigh' instead.", true )]
        public virtual decimal _wm_spphigh { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_spplow (type: Decimal)<br />
        /// Statutory Payment Settings.wm_spplow description: No db comment available<br />
        /// Statutory Payment Settings.wm_spplow constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_spplow" )]
        [Display( Name = "Wm_spplow" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSpplow { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSpplow' instead.", true )]
        public virtual decimal _wm_spplow { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_sppwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_sppwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_sppwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_sppwks" )]
        [Display( Name = "Wm_sppwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSppwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSppwks' instead.", true )]
        public virtual decimal _wm_sppwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_sppldys (type: Decimal)<br />
        /// Statutory Payment Settings.wm_sppldys description: No db comment available<br />
        /// Statutory Payment Settings.wm_sppldys constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_sppldys" )]
        [Display( Name = "Wm_sppldys" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSppldys { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSppldys' instead.", true )]
        public virtual decimal _wm_sppldys { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_sppndys (type: Decimal)<br />
        /// Statutory Payment Settings.wm_sppndys description: No db comment available<br />
        /// Statutory Payment Settings.wm_sppndys constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_sppndys" )]
        [Display( Name = "Wm_sppndys" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSppndys { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSppndys' instead.", true )]
        public virtual decimal _wm_sppndys { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_saphigh (type: Decimal)<br />
        /// Statutory Payment Settings.wm_saphigh description: No db comment available<br />
        /// Statutory Payment Settings.wm_saphigh constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_saphigh" )]
        [Display( Name = "Wm_saphigh" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSaphigh { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSaphigh' instead.", true )]
        public virtual decimal _wm_saphigh { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_saplow (type: Decimal)<br />
        /// Statutory Payment Settings.wm_saplow description: No db comment available<br />
        /// Statutory Payment Settings.wm_saplow constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_saplow" )]
        [Display( Name = "Wm_saplow" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSaplow { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSaplow' instead.", true )]
        public virtual decimal _wm_saplow { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_sapwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_sapwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_sapwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_sapwks" )]
        [Display( Name = "Wm_sapwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSapwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSapwks' instead.", true )]
        public virtual decimal _wm_sapwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_apstwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_apstwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_apstwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_apstwks" )]
        [Display( Name = "Wm_apstwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmApstwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmApstwks' instead.", true )]
        public virtual decimal _wm_apstwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_asphigh (type: Decimal)<br />
        /// Statutory Payment Settings.wm_asphigh description: No db comment available<br />
        /// Statutory Payment Settings.wm_asphigh constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_asphigh" )]
        [Display( Name = "Wm_asphigh" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmAsphigh { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmAsphigh' instead.", true )]
        public virtual decimal _wm_asphigh { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_asplow (type: Decimal)<br />
        /// Statutory Payment Settings.wm_asplow description: No db comment available<br />
        /// Statutory Payment Settings.wm_asplow constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_asplow" )]
        [Display( Name = "Wm_asplow" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmAsplow { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmAsplow' instead.", true )]
        public virtual decimal _wm_asplow { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_aspwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_aspwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_aspwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_aspwks" )]
        [Display( Name = "Wm_aspwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmAspwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmAspwks' instead.", true )]
        public virtual decimal _wm_aspwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_aspswks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_aspswks description: No db comment available<br />
        /// Statutory Payment Settings.wm_aspswks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_aspswks" )]
        [Display( Name = "Wm_aspswks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmAspswks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmAspswks' instead.", true )]
        public virtual decimal _wm_aspswks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_aspmwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_aspmwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_aspmwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_aspmwks" )]
        [Display( Name = "Wm_aspmwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmAspmwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmAspmwks' instead.", true )]
        public virtual decimal _wm_aspmwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_aspndys (type: Decimal)<br />
        /// Statutory Payment Settings.wm_aspndys description: No db comment available<br />
        /// Statutory Payment Settings.wm_aspndys constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_aspndys" )]
        [Display( Name = "Wm_aspndys" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmAspndys { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmAspndys' instead.", true )]
        public virtual decimal _wm_aspndys { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_spbhigh (type: Decimal)<br />
        /// Statutory Payment Settings.wm_spbhigh description: No db comment available<br />
        /// Statutory Payment Settings.wm_spbhigh constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_spbhigh" )]
        [Display( Name = "Wm_spbhigh" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSpbhigh { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSpbhigh' instead.", true )]
        public virtual decimal _wm_spbhigh { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_spblow (type: Decimal)<br />
        /// Statutory Payment Settings.wm_spblow description: No db comment available<br />
        /// Statutory Payment Settings.wm_spblow constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_spblow" )]
        [Display( Name = "Wm_spblow" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSpblow { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSpblow' instead.", true )]
        public virtual decimal _wm_spblow { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_ppldyni (type: Decimal)<br />
        /// Statutory Payment Settings.wm_ppldyni description: No db comment available<br />
        /// Statutory Payment Settings.wm_ppldyni constraints: MaxLength=5 [ -99 to 999 ]<br />
        /// </summary>
        [Column( "wm_ppldyni" )]
        [Display( Name = "Wm_ppldyni" )]
        [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmPpldyni { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmPpldyni' instead.", true )]
        public virtual decimal _wm_ppldyni { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_ppndwks (type: Decimal)<br />
        /// Statutory Payment Settings.wm_ppndwks description: No db comment available<br />
        /// Statutory Payment Settings.wm_ppndwks constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_ppndwks" )]
        [Display( Name = "Wm_ppndwks" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmPpndwks { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmPpndwks' instead.", true )]
        public virtual decimal _wm_ppndwks { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_closswk (type: Decimal)<br />
        /// Statutory Payment Settings.wm_closswk description: No db comment available<br />
        /// Statutory Payment Settings.wm_closswk constraints: MaxLength=5 [ -9 to 99 ]<br />
        /// </summary>
        [Column( "wm_closswk" )]
        [Display( Name = "Wm_closswk" )]
        [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmClosswk { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmClosswk' instead.", true )]
        public virtual decimal _wm_closswk { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_snlphi (type: Decimal)<br />
        /// Statutory Payment Settings.wm_snlphi description: No db comment available<br />
        /// Statutory Payment Settings.wm_snlphi constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_snlphi" )]
        [Display( Name = "Wm_snlphi" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSnlphi { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSnlphi' instead.", true )]
        public virtual decimal _wm_snlphi { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_snlplo (type: Decimal)<br />
        /// Statutory Payment Settings.wm_snlplo description: No db comment available<br />
        /// Statutory Payment Settings.wm_snlplo constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_snlplo" )]
        [Display( Name = "Wm_snlplo" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSnlplo { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSnlplo' instead.", true )]
        public virtual decimal _wm_snlplo { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_spbpnih (type: Decimal)<br />
        /// Statutory Payment Settings.wm_spbpnih description: No db comment available<br />
        /// Statutory Payment Settings.wm_spbpnih constraints: MaxLength=9 [ -9999 to 99999 ]<br />
        /// </summary>
        [Column( "wm_spbpnih" )]
        [Display( Name = "Wm_spbpnih" )]
        [Range( typeof( decimal ), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSpbpnih { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSpbpnih' instead.", true )]
        public virtual decimal _wm_spbpnih { get; set; }

        /// <summary>
        /// Statutory Payment Settings.wm_spbpnil (type: Decimal)<br />
        /// Statutory Payment Settings.wm_spbpnil description: No db comment available<br />
        /// Statutory Payment Settings.wm_spbpnil constraints: MaxLength=11 [ -99999 to 999999 ]<br />
        /// </summary>
        [Column( "wm_spbpnil" )]
        [Display( Name = "Wm_spbpnil" )]
        [Range( typeof( decimal ), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal WmSpbpnil { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'WmSpbpnil' instead.", true )]
        public virtual decimal _wm_spbpnil { get; set; }

        /// <summary>
        /// Statutory Payment Settings.RecordCreationDate (type: DateTime)<br />
        /// Date created<br />
        /// </summary>
        [Column( "datecreated" )]
        [Display( Name = "Date created" )]
        [OperaRequired( ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'RecordCreationDate' instead.", true )]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Statutory Payment Settings.RecordLastModifiedDate (type: DateTime)<br />
        /// Date modified<br />
        /// </summary>
        [Column( "datemodified" )]
        [Display( Name = "Date modified" )]
        [OperaRequired( ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'RecordLastModifiedDate' instead.", true )]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Statutory Payment Settings.RecordStatus (type: Int16)<br />
        /// State<br />
        /// </summary>
        [Column( "state" )]
        [Display( Name = "State" )]
        [OperaRequired( ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType )]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete( "Use property 'RecordStatus' instead.", true )]
        public virtual Int16 _state { get; set; }

        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Locals of type Int16 keep the comparison in the column's own type when the
                // getter is translated.
                Int16 _RecordStateActive = 1;
                Int16 _RecordStateDeleted = 2;
                Int16 _RecordStateTransaction = 3;

                if ( this.RecordStatus == _RecordStateActive )
                    return RecordStatusTypes.Active;
                else if ( this.RecordStatus == _RecordStateDeleted )
                    return RecordStatusTypes.Deleted;
                else if ( this.RecordStatus == _RecordStateTransaction )
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; setting Transaction or UnknownType leaves
                // RecordStatus as it was, so reading the property back can differ from the value
                // just set.
                switch ( value )
                {
                    case RecordStatusTypes.Active:
                        // Same value SetDefaultValues uses for a new record.
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
    }
}
