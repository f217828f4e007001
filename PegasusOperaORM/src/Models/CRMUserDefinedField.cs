/*
 * Maps rows of the dmcontfld table to an Entity Framework entity that holds 28 caption slots of
 * user-defined field settings per record type, with type, mandatory, length, decimals, history and
 * lookup settings for slots 1 to 8 only. A record is built either with the parameterless
 * constructor or with the context-taking one, which can fill starting values through
 * SetDefaultValues and assign a key through SetNewRecordId. CopyRecord returns a nested builder
 * that remembers the source entity; WithFields and ExceptFields narrow which Fields members are
 * copied, and Into or AsCRMUserDefinedField then copies the chosen values onto a target. Each
 * underscore-prefixed lowercase property is an unmapped twin that the compiler rejects, and its
 * error message names the mapped replacement. RecordStatusType translates the numeric RecordStatus
 * to and from RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute binds the class to dmcontfld for Entity Framework, and GetTableName and
    /// GetDatabaseTableName return the same literal, so renaming the table means changing all three
    /// places together. Each mapped property names its column through a Column attribute, and most
    /// Display names simply reuse those column names.
    /// </summary>
    [Table("dmcontfld")]
    public class CRMUserDefinedField : CoreModelClass
    {
        /// <summary>
        /// Overrides the base class hook with the same table name as the Table attribute; if this
        /// string differed, the instance would report a different table from the one named in the
        /// Table attribute.
        /// </summary>
        public override string GetTableName()
        {
            return "dmcontfld";
        }

        /// <summary>
        /// Static twin of GetTableName, so the name is available without first creating an entity;
        /// it returns the same literal and must stay equal to it.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmcontfld";
        }

        /// <summary>
        /// Entity Framework 6 creates entities through a parameterless constructor when it reads
        /// rows, so this one must remain. Its body is empty: ParentContext is not set, and this
        /// class's properties start at language defaults (null strings, false flags, 0 numbers,
        /// DateTime.MinValue dates) until a query or a caller fills them.
        /// </summary>
        public CRMUserDefinedField()
        {
        }

        /// <summary>
        /// Builds an entity tied to a company database context. The two flags are independent:
        /// (ctx, true, true) gives starting values plus a new key, (ctx, false, true) gives a key
        /// with every other property at its language default, and (ctx, false, false) gives only
        /// the context link.
        /// </summary>
        public CRMUserDefinedField(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either helper runs, so it is already in place while
            // SetDefaultValues and SetNewRecordId execute. AsCRMUserDefinedField later checks this
            // same reference to decide how to create a copy.
            ParentContext = parentContext;

            // The two steps write disjoint properties (SetDefaultValues never touches RecordId,
            // SetNewRecordId touches nothing else), so their order here does not change the
            // result.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Gives a record non-null starting values: every mapped string property becomes empty,
        /// both dates take Now(), and RecordStatus becomes 1. The bool flags (mandatory, history
        /// update) and decimal settings (length, decimals) are not assigned here, so they keep
        /// whatever they held, which is false and 0 for a newly constructed entity. Calling it on a
        /// loaded record overwrites all of those values.
        /// </summary>
        public void SetDefaultValues()
        {
            Recordtype = "";
            // Slots 1 to 8 are reset as caption and type pairs, because only those slots declare a
            // type property; their lengths, decimals, mandatory and history flags are left alone.
            Field1Caption = "";
            Field1Type = "";
            Field2Caption = "";
            Field2Type = "";
            Field3Caption = "";
            Field3Type = "";
            Field4Caption = "";
            Field4Type = "";
            Field5Caption = "";
            Field5Type = "";
            Field6Caption = "";
            Field6Type = "";
            Field7Caption = "";
            Field7Type = "";
            Field8Caption = "";
            Field8Type = "";
            // From slot 9 through slot 28 only a caption exists, so a single assignment per slot
            // covers each of them.
            Field9Caption = "";
            Field10Caption = "";
            Field11Caption = "";
            Field12Caption = "";
            Field13Caption = "";
            Field14Caption = "";
            Field15Caption = "";
            Field16Caption = "";
            Field17Caption = "";
            Field18Caption = "";
            Field19Caption = "";
            Field20Caption = "";
            Field21Caption = "";
            Field22Caption = "";
            Field23Caption = "";
            Field24Caption = "";
            Field25Caption = "";
            Field26Caption = "";
            Field27Caption = "";
            Field28Caption = "";
            // Lookup lists exist only for slots 1 to 8 and start empty, so no choices exist until
            // a caller stores delimited values.
            Field1LookupValues = "";
            Field2LookupValues = "";
            Field3LookupValues = "";
            Field4LookupValues = "";
            Field5LookupValues = "";
            Field6LookupValues = "";
            Field7LookupValues = "";
            Field8LookupValues = "";
            // Each date is set from its own call to Now(), so calling SetDefaultValues on a loaded
            // record resets its creation date as well as its modified date.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back through RecordStatusType as Active; the other codes that the
            // getter recognises are 2 and 3.
            RecordStatus = 1;
        }

        /// <summary>
        /// Assigns RecordId from NewId() and changes nothing else. On an entity that already has a
        /// RecordId, this replaces it with whatever NewId() returns.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy without copying anything yet. The returned builder keeps a reference to
        /// this entity and reads its values only when Into or AsCRMUserDefinedField runs, so edits
        /// made to this entity in between are included. Typical chain:
        /// source.CopyRecord().ExceptFields(Fields.Recordtype).Into(target).
        /// </summary>
        public CRMUserDefinedFieldCopyRecordRequest CopyRecord()
        {
            return new CRMUserDefinedFieldCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent builder that copies chosen settings from one entity to another. Its state is two
        /// lists: an inclusion list, where empty means every field, and an exclusion list, which
        /// always wins over inclusion. It can be reused, and each Into call reapplies the current
        /// lists to whatever target it is given.
        /// </summary>
        public class CRMUserDefinedFieldCopyRecordRequest
        {
            /// <summary>
            /// Source entity, fixed at construction; Into reads its properties at call time. A null
            /// source makes Into throw NullReferenceException at the first field that passes the
            /// filter, and makes AsCRMUserDefinedField throw at once when it reads ParentContext.
            /// </summary>
            private CRMUserDefinedField ParentEntity { get; set; }

            private CRMUserDefinedField TemplateSalesAccount { get; set; }

            /// <summary>
            /// Starts empty, which Into treats as "include every field", not "include none".
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Starts empty, so nothing is excluded until ExceptFields is called.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Only stores the source; both lists keep their empty initial values, so a builder
            /// used straight away copies every field.
            /// </summary>
            public CRMUserDefinedFieldCopyRecordRequest(CRMUserDefinedField entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the whole inclusion list, so chained calls do not add up:
            /// WithFields(A).WithFields(B) copies only B. The required first parameter ensures at
            /// least one field, so an explicit call can never produce the empty list that means all
            /// fields.
            /// </summary>
            public CRMUserDefinedFieldCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // ToList gives the builder its own list, separate from the params array; passing
                // an explicit null array throws ArgumentNullException here.
                this.IncludedFields = fields.ToList();

                // The required first field is appended after the extras. The order does not matter
                // because Into only tests membership, and duplicates are harmless.
                this.IncludedFields.Add(field);

                // Returning the same builder lets WithFields, ExceptFields and Into be chained in
                // one expression.
                return this;
            }

            /// <summary>
            /// Follows the same replace-not-append rule as WithFields:
            /// ExceptFields(A).ExceptFields(B) excludes only B. Exclusion beats inclusion, so
            /// WithFields(A, B).ExceptFields(B) copies just A.
            /// </summary>
            public CRMUserDefinedFieldCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Kept as a separate list from the params array, so later changes to the array
                // passed in do not affect the builder.
                this.ExcludedFields = fields.ToList();

                // Appends the required first argument, so the exclusion list is never empty after
                // this call.
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each selected property from the source onto the given entity, overwriting
            /// what it held; unselected properties keep the target's values. There is one guarded
            /// assignment per Fields member, in the enum's order, and every line applies the same
            /// test: not excluded, and either no inclusion list or listed in it. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and ParentContext have no Fields member,
            /// so the target always keeps its own key, dates and context.
            /// </summary>
            public void Into(CRMUserDefinedField template)
            {
                // Worked case: with IncludedFields empty and ExcludedFields holding
                // Field10Caption, the first test is false and nothing is assigned. With
                // IncludedFields holding only Field11Caption and no exclusions, Count is 1 and
                // Contains is false, so Field10Caption is skipped and only the next line copies.
                if (!ExcludedFields.Contains(Fields.Field10Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field10Caption))) template.Field10Caption = this.ParentEntity.Field10Caption;
                if (!ExcludedFields.Contains(Fields.Field11Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field11Caption))) template.Field11Caption = this.ParentEntity.Field11Caption;
                if (!ExcludedFields.Contains(Fields.Field12Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field12Caption))) template.Field12Caption = this.ParentEntity.Field12Caption;
                if (!ExcludedFields.Contains(Fields.Field13Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field13Caption))) template.Field13Caption = this.ParentEntity.Field13Caption;
                if (!ExcludedFields.Contains(Fields.Field14Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field14Caption))) template.Field14Caption = this.ParentEntity.Field14Caption;
                if (!ExcludedFields.Contains(Fields.Field15Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field15Caption))) template.Field15Caption = this.ParentEntity.Field15Caption;
                if (!ExcludedFields.Contains(Fields.Field16Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field16Caption))) template.Field16Caption = this.ParentEntity.Field16Caption;
                if (!ExcludedFields.Contains(Fields.Field17Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field17Caption))) template.Field17Caption = this.ParentEntity.Field17Caption;
                if (!ExcludedFields.Contains(Fields.Field18Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field18Caption))) template.Field18Caption = this.ParentEntity.Field18Caption;
                if (!ExcludedFields.Contains(Fields.Field19Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field19Caption))) template.Field19Caption = this.ParentEntity.Field19Caption;
                // Slot 1 follows slot 19 here because the Fields enum, and these lines, run in
                // text order, where Field1 sorts after Field19. Each assignment is independent, so
                // the order has no effect on the result.
                if (!ExcludedFields.Contains(Fields.Field1Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field1Caption))) template.Field1Caption = this.ParentEntity.Field1Caption;
                // Decimal settings are copied as plain values; their Range limits of 0 to 9 are
                // validation metadata and are not checked during the copy, so a source value
                // outside the range reaches the target unchanged.
                if (!ExcludedFields.Contains(Fields.Field1Decimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field1Decimals))) template.Field1Decimals = this.ParentEntity.Field1Decimals;
                if (!ExcludedFields.Contains(Fields.Field1HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field1HistoryUpdate))) template.Field1HistoryUpdate = this.ParentEntity.Field1HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field1Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field1Length))) template.Field1Length = this.ParentEntity.Field1Length;
                // Lookup strings are copied as whole values, so the target takes the source's
                // complete list text rather than a merge with its own.
                if (!ExcludedFields.Contains(Fields.Field1LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field1LookupValues))) template.Field1LookupValues = this.ParentEntity.Field1LookupValues;
                // Flags are copied as bool values; with all fields included, a slot that is
                // mandatory in the source is also mandatory in the target.
                if (!ExcludedFields.Contains(Fields.Field1Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field1Mandatory))) template.Field1Mandatory = this.ParentEntity.Field1Mandatory;
                if (!ExcludedFields.Contains(Fields.Field1Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field1Type))) template.Field1Type = this.ParentEntity.Field1Type;
                if (!ExcludedFields.Contains(Fields.Field20Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field20Caption))) template.Field20Caption = this.ParentEntity.Field20Caption;
                if (!ExcludedFields.Contains(Fields.Field21Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field21Caption))) template.Field21Caption = this.ParentEntity.Field21Caption;
                if (!ExcludedFields.Contains(Fields.Field22Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field22Caption))) template.Field22Caption = this.ParentEntity.Field22Caption;
                if (!ExcludedFields.Contains(Fields.Field23Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field23Caption))) template.Field23Caption = this.ParentEntity.Field23Caption;
                if (!ExcludedFields.Contains(Fields.Field24Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field24Caption))) template.Field24Caption = this.ParentEntity.Field24Caption;
                if (!ExcludedFields.Contains(Fields.Field25Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field25Caption))) template.Field25Caption = this.ParentEntity.Field25Caption;
                if (!ExcludedFields.Contains(Fields.Field26Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field26Caption))) template.Field26Caption = this.ParentEntity.Field26Caption;
                if (!ExcludedFields.Contains(Fields.Field27Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field27Caption))) template.Field27Caption = this.ParentEntity.Field27Caption;
                if (!ExcludedFields.Contains(Fields.Field28Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field28Caption))) template.Field28Caption = this.ParentEntity.Field28Caption;
                if (!ExcludedFields.Contains(Fields.Field2Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field2Caption))) template.Field2Caption = this.ParentEntity.Field2Caption;
                if (!ExcludedFields.Contains(Fields.Field2Decimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field2Decimals))) template.Field2Decimals = this.ParentEntity.Field2Decimals;
                if (!ExcludedFields.Contains(Fields.Field2HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field2HistoryUpdate))) template.Field2HistoryUpdate = this.ParentEntity.Field2HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field2Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field2Length))) template.Field2Length = this.ParentEntity.Field2Length;
                if (!ExcludedFields.Contains(Fields.Field2LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field2LookupValues))) template.Field2LookupValues = this.ParentEntity.Field2LookupValues;
                if (!ExcludedFields.Contains(Fields.Field2Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field2Mandatory))) template.Field2Mandatory = this.ParentEntity.Field2Mandatory;
                if (!ExcludedFields.Contains(Fields.Field2Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field2Type))) template.Field2Type = this.ParentEntity.Field2Type;
                if (!ExcludedFields.Contains(Fields.Field3Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field3Caption))) template.Field3Caption = this.ParentEntity.Field3Caption;
                if (!ExcludedFields.Contains(Fields.Field3Decimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field3Decimals))) template.Field3Decimals = this.ParentEntity.Field3Decimals;
                if (!ExcludedFields.Contains(Fields.Field3HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field3HistoryUpdate))) template.Field3HistoryUpdate = this.ParentEntity.Field3HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field3Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field3Length))) template.Field3Length = this.ParentEntity.Field3Length;
                if (!ExcludedFields.Contains(Fields.Field3LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field3LookupValues))) template.Field3LookupValues = this.ParentEntity.Field3LookupValues;
                if (!ExcludedFields.Contains(Fields.Field3Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field3Mandatory))) template.Field3Mandatory = this.ParentEntity.Field3Mandatory;
                if (!ExcludedFields.Contains(Fields.Field3Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field3Type))) template.Field3Type = this.ParentEntity.Field3Type;
                if (!ExcludedFields.Contains(Fields.Field4Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field4Caption))) template.Field4Caption = this.ParentEntity.Field4Caption;
                if (!ExcludedFields.Contains(Fields.Field4Decimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field4Decimals))) template.Field4Decimals = this.ParentEntity.Field4Decimals;
                if (!ExcludedFields.Contains(Fields.Field4HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field4HistoryUpdate))) template.Field4HistoryUpdate = this.ParentEntity.Field4HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field4Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field4Length))) template.Field4Length = this.ParentEntity.Field4Length;
                if (!ExcludedFields.Contains(Fields.Field4LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field4LookupValues))) template.Field4LookupValues = this.ParentEntity.Field4LookupValues;
                if (!ExcludedFields.Contains(Fields.Field4Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field4Mandatory))) template.Field4Mandatory = this.ParentEntity.Field4Mandatory;
                if (!ExcludedFields.Contains(Fields.Field4Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field4Type))) template.Field4Type = this.ParentEntity.Field4Type;
                if (!ExcludedFields.Contains(Fields.Field5Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field5Caption))) template.Field5Caption = this.ParentEntity.Field5Caption;
                // Field5Deciimals is the property mapped to column f5dec; this spelling must match
                // both the property and the enum member for the line to compile.
                if (!ExcludedFields.Contains(Fields.Field5Deciimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field5Deciimals))) template.Field5Deciimals = this.ParentEntity.Field5Deciimals;
                if (!ExcludedFields.Contains(Fields.Field5HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field5HistoryUpdate))) template.Field5HistoryUpdate = this.ParentEntity.Field5HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field5Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field5Length))) template.Field5Length = this.ParentEntity.Field5Length;
                if (!ExcludedFields.Contains(Fields.Field5LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field5LookupValues))) template.Field5LookupValues = this.ParentEntity.Field5LookupValues;
                if (!ExcludedFields.Contains(Fields.Field5Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field5Mandatory))) template.Field5Mandatory = this.ParentEntity.Field5Mandatory;
                if (!ExcludedFields.Contains(Fields.Field5Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field5Type))) template.Field5Type = this.ParentEntity.Field5Type;
                if (!ExcludedFields.Contains(Fields.Field6Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field6Caption))) template.Field6Caption = this.ParentEntity.Field6Caption;
                if (!ExcludedFields.Contains(Fields.Field6Decimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field6Decimals))) template.Field6Decimals = this.ParentEntity.Field6Decimals;
                if (!ExcludedFields.Contains(Fields.Field6HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field6HistoryUpdate))) template.Field6HistoryUpdate = this.ParentEntity.Field6HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field6Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field6Length))) template.Field6Length = this.ParentEntity.Field6Length;
                if (!ExcludedFields.Contains(Fields.Field6LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field6LookupValues))) template.Field6LookupValues = this.ParentEntity.Field6LookupValues;
                if (!ExcludedFields.Contains(Fields.Field6Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field6Mandatory))) template.Field6Mandatory = this.ParentEntity.Field6Mandatory;
                if (!ExcludedFields.Contains(Fields.Field6Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field6Type))) template.Field6Type = this.ParentEntity.Field6Type;
                if (!ExcludedFields.Contains(Fields.Field7Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field7Caption))) template.Field7Caption = this.ParentEntity.Field7Caption;
                if (!ExcludedFields.Contains(Fields.Field7Decimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field7Decimals))) template.Field7Decimals = this.ParentEntity.Field7Decimals;
                if (!ExcludedFields.Contains(Fields.Field7HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field7HistoryUpdate))) template.Field7HistoryUpdate = this.ParentEntity.Field7HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field7Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field7Length))) template.Field7Length = this.ParentEntity.Field7Length;
                if (!ExcludedFields.Contains(Fields.Field7LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field7LookupValues))) template.Field7LookupValues = this.ParentEntity.Field7LookupValues;
                if (!ExcludedFields.Contains(Fields.Field7Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field7Mandatory))) template.Field7Mandatory = this.ParentEntity.Field7Mandatory;
                if (!ExcludedFields.Contains(Fields.Field7Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field7Type))) template.Field7Type = this.ParentEntity.Field7Type;
                if (!ExcludedFields.Contains(Fields.Field8Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field8Caption))) template.Field8Caption = this.ParentEntity.Field8Caption;
                if (!ExcludedFields.Contains(Fields.Field8Decimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field8Decimals))) template.Field8Decimals = this.ParentEntity.Field8Decimals;
                if (!ExcludedFields.Contains(Fields.Field8HistoryUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field8HistoryUpdate))) template.Field8HistoryUpdate = this.ParentEntity.Field8HistoryUpdate;
                if (!ExcludedFields.Contains(Fields.Field8Length) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field8Length))) template.Field8Length = this.ParentEntity.Field8Length;
                if (!ExcludedFields.Contains(Fields.Field8LookupValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field8LookupValues))) template.Field8LookupValues = this.ParentEntity.Field8LookupValues;
                if (!ExcludedFields.Contains(Fields.Field8Mandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field8Mandatory))) template.Field8Mandatory = this.ParentEntity.Field8Mandatory;
                if (!ExcludedFields.Contains(Fields.Field8Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field8Type))) template.Field8Type = this.ParentEntity.Field8Type;
                if (!ExcludedFields.Contains(Fields.Field9Caption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field9Caption))) template.Field9Caption = this.ParentEntity.Field9Caption;
                // RecordStatus is included by default, so copying a source with status 2 gives a
                // target with status 2 unless the caller excludes Fields.RecordStatus.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                // Recordtype is the last guarded copy. The method then returns without writing
                // anything to the database, so storing the changed target is left to whoever calls
                // Into.
                if (!ExcludedFields.Contains(Fields.Recordtype) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Recordtype))) template.Recordtype = this.ParentEntity.Recordtype;
            }

            /// <summary>
            /// Produces a new entity holding the selected values. With a parent context, the new
            /// entity comes from the context's GetNewCRMUserDefinedField(false, true). Without one,
            /// it is built by the parameterless constructor, so unselected properties stay at
            /// language defaults and no RecordId is assigned.
            /// </summary>
            public CRMUserDefinedField AsCRMUserDefinedField()
            {
                // ParentContext is cast to Context.CompanyDatabase, so a context of any other type
                // raises InvalidCastException here instead of falling back to the plain
                // constructor.
                var entity = this.ParentEntity.ParentContext != null
                    ? ((Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewCRMUserDefinedField(false, true)
                    : new CRMUserDefinedField();

                // Into runs after creation, so the selected source values overwrite anything the
                // new entity was given, while RecordId, the dates and unselected fields keep what
                // creation set.
                Into(entity);

                return entity;
            }
        }

        /// <summary>
        /// Names each copyable property for WithFields and ExceptFields, with one member per
        /// guarded line in Into, so adding a member also needs a matching line there. Members take
        /// implicit values from 0 in declaration order: Field10Caption is 0 and Recordtype is 77.
        /// Inserting a member shifts the value of every member after it.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The list runs in text order, which puts Field10Caption through Field19Caption ahead
            /// of Field1Caption.
            /// </summary>
            Field10Caption,
            Field11Caption,
            Field12Caption,
            Field13Caption,
            Field14Caption,
            Field15Caption,
            Field16Caption,
            Field17Caption,
            Field18Caption,
            Field19Caption,
            Field1Caption,
            Field1Decimals,
            Field1HistoryUpdate,
            Field1Length,
            Field1LookupValues,
            Field1Mandatory,
            Field1Type,
            Field20Caption,
            Field21Caption,
            Field22Caption,
            Field23Caption,
            Field24Caption,
            Field25Caption,
            Field26Caption,
            Field27Caption,
            Field28Caption,
            Field2Caption,
            Field2Decimals,
            Field2HistoryUpdate,
            Field2Length,
            Field2LookupValues,
            Field2Mandatory,
            Field2Type,
            Field3Caption,
            Field3Decimals,
            Field3HistoryUpdate,
            Field3Length,
            Field3LookupValues,
            Field3Mandatory,
            Field3Type,
            Field4Caption,
            Field4Decimals,
            Field4HistoryUpdate,
            Field4Length,
            Field4LookupValues,
            Field4Mandatory,
            Field4Type,
            Field5Caption,
            /// <summary>
            /// Spelled to match the property Field5Deciimals exactly, so each enum member pairs
            /// with a property of the same name.
            /// </summary>
            Field5Deciimals,
            Field5HistoryUpdate,
            Field5Length,
            Field5LookupValues,
            Field5Mandatory,
            Field5Type,
            Field6Caption,
            Field6Decimals,
            Field6HistoryUpdate,
            Field6Length,
            Field6LookupValues,
            Field6Mandatory,
            Field6Type,
            Field7Caption,
            Field7Decimals,
            Field7HistoryUpdate,
            Field7Length,
            Field7LookupValues,
            Field7Mandatory,
            Field7Type,
            Field8Caption,
            Field8Decimals,
            Field8HistoryUpdate,
            Field8Length,
            Field8LookupValues,
            Field8Mandatory,
            Field8Type,
            /// <summary>
            /// Slot 9 and higher slots contribute only captions, since those slots have no type,
            /// length, decimals, flags or lookups.
            /// </summary>
            Field9Caption,
            /// <summary>
            /// RecordStatus can be copied, while the two date stamps and RecordId have no member
            /// and can never be selected.
            /// </summary>
            RecordStatus,
            Recordtype
        }

        /// <summary>Record type</summary>
        /// <value>10 byte</value>
        [Column("recordtype")]
        [Display(Name = "recordtype")]
        [OperaRequired(ErrorMessage = "recordtype must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Recordtype { get; set; }

        /// <summary>
        /// Each underscore-prefixed lowercase property like this one is NotMapped, so Entity
        /// Framework ignores it, and Obsolete with the error flag set, so any code that references
        /// it fails to compile with a message naming the replacement. It is an auto-property with
        /// its own storage and is not linked to Recordtype.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Recordtype' instead.", true)]
        public virtual string _recordtype { get; set; }

        /// <summary>User defined field 1 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f1capt")]
        [Display(Name = "f1capt")]
        public virtual string Field1Caption { get; set; }

        /// <summary>
        /// Twin of Field1Caption for column f1capt. Assigning it would never reach Field1Caption or
        /// the table, and the compiler rejects any reference to it anyway.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field1Caption' instead.", true)]
        public virtual string _f1capt { get; set; }

        /// <summary>User defined field 1 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f1type")]
        [Display(Name = "f1type")]
        public virtual string Field1Type { get; set; }

        /// <summary>
        /// Points to Field1Type, the type code for slot 1. Type properties exist only for slots 1
        /// to 8, the same eight slots that also carry length, decimals and lookups.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field1Type' instead.", true)]
        public virtual string _f1type { get; set; }

        /// <summary>User defined field 1 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f1mand")]
        [Display(Name = "f1mand")]
        public virtual bool Field1Mandatory { get; set; }

        /// <summary>
        /// Like their mapped partners, bool twins default to false; because this one is unmapped,
        /// it never receives values read from column f1mand.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field1Mandatory' instead.", true)]
        public virtual bool _f1mand { get; set; }

        /// <summary>User defined field 1 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f1len")]
        [Display(Name = "f1len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field1Length { get; set; }

        /// <summary>
        /// The Range check from -99 to 999 is on Field1Length, not on this twin: 999 and -99 pass
        /// validation, while 1000 or -100 fail with the range message. This twin has no attributes
        /// beyond NotMapped and Obsolete.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field1Length' instead.", true)]
        public virtual decimal _f1len { get; set; }

        /// <summary>User defined field 1 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f1dec")]
        [Display(Name = "f1dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field1Decimals { get; set; }

        /// <summary>
        /// The 0 to 9 Range is on Field1Decimals, so 2 passes and 10 fails validation; Into copies
        /// the mapped value without checking either attribute.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field1Decimals' instead.", true)]
        public virtual decimal _f1dec { get; set; }

        /// <summary>User defined field 2 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f2capt")]
        [Display(Name = "f2capt")]
        public virtual string Field2Caption { get; set; }

        /// <summary>
        /// Slot 2 repeats slot 1's layout of caption, type, mandatory flag, length and decimals,
        /// each with a twin, and later gains history and lookup columns in the same way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field2Caption' instead.", true)]
        public virtual string _f2capt { get; set; }

        /// <summary>User defined field 2 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f2type")]
        [Display(Name = "f2type")]
        public virtual string Field2Type { get; set; }

        /// <summary>
        /// Twin of Field2Type for column f2type. When Fields.Field2Type is selected, Into copies
        /// the mapped Field2Type and never touches this property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field2Type' instead.", true)]
        public virtual string _f2type { get; set; }

        /// <summary>User defined field 2 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f2mand")]
        [Display(Name = "f2mand")]
        public virtual bool Field2Mandatory { get; set; }

        /// <summary>
        /// Twin of Field2Mandatory. SetDefaultValues does not assign the mandatory flags, so a new
        /// entity has Field2Mandatory false unless a caller or a copy sets it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field2Mandatory' instead.", true)]
        public virtual bool _f2mand { get; set; }

        /// <summary>User defined field 2 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f2len")]
        [Display(Name = "f2len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field2Length { get; set; }

        /// <summary>
        /// Length twin for f2len; the mapped Field2Length is a decimal with the same -99 to 999
        /// range as the other length fields.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field2Length' instead.", true)]
        public virtual decimal _f2len { get; set; }

        /// <summary>User defined field 2 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f2dec")]
        [Display(Name = "f2dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field2Decimals { get; set; }

        /// <summary>
        /// Decimals twin for f2dec; Field2Decimals has the 0 to 9 range shared by every decimals
        /// property in slots 1 to 8.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field2Decimals' instead.", true)]
        public virtual decimal _f2dec { get; set; }

        /// <summary>User defined field 3 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f3capt")]
        [Display(Name = "f3capt")]
        public virtual string Field3Caption { get; set; }

        /// <summary>
        /// Slot 3 caption twin; like every caption, Field3Caption is reset to an empty string by
        /// SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field3Caption' instead.", true)]
        public virtual string _f3capt { get; set; }

        /// <summary>User defined field 3 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f3type")]
        [Display(Name = "f3type")]
        public virtual string Field3Type { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field3Type' instead.", true)]
        public virtual string _f3type { get; set; }

        /// <summary>User defined field 3 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f3mand")]
        [Display(Name = "f3mand")]
        public virtual bool Field3Mandatory { get; set; }

        /// <summary>
        /// Slot 3 mandatory twin; with IncludedFields empty, Into copies Field3Mandatory along with
        /// every other slot 3 setting.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field3Mandatory' instead.", true)]
        public virtual bool _f3mand { get; set; }

        /// <summary>User defined field 3 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f3len")]
        [Display(Name = "f3len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field3Length { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field3Length' instead.", true)]
        public virtual decimal _f3len { get; set; }

        /// <summary>User defined field 3 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f3dec")]
        [Display(Name = "f3dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field3Decimals { get; set; }

        /// <summary>
        /// Slot 3 decimals twin. The mapped value is a decimal, so a fractional value such as 2.5
        /// lies inside the 0 to 9 Range and passes that check.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field3Decimals' instead.", true)]
        public virtual decimal _f3dec { get; set; }

        /// <summary>User defined field 4 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f4capt")]
        [Display(Name = "f4capt")]
        public virtual string Field4Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field4Caption' instead.", true)]
        public virtual string _f4capt { get; set; }

        /// <summary>User defined field 4 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f4type")]
        [Display(Name = "f4type")]
        public virtual string Field4Type { get; set; }

        /// <summary>
        /// Slot 4 type twin; Field4Type starts as an empty string after SetDefaultValues, like the
        /// other seven type properties.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field4Type' instead.", true)]
        public virtual string _f4type { get; set; }

        /// <summary>User defined field 4 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f4mand")]
        [Display(Name = "f4mand")]
        public virtual bool Field4Mandatory { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field4Mandatory' instead.", true)]
        public virtual bool _f4mand { get; set; }

        /// <summary>User defined field 4 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f4len")]
        [Display(Name = "f4len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field4Length { get; set; }

        /// <summary>
        /// Slot 4 length twin; a negative length down to -99 still passes the Range on
        /// Field4Length.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field4Length' instead.", true)]
        public virtual decimal _f4len { get; set; }

        /// <summary>User defined field 4 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f4dec")]
        [Display(Name = "f4dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field4Decimals { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field4Decimals' instead.", true)]
        public virtual decimal _f4dec { get; set; }

        /// <summary>User defined field 5 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f5capt")]
        [Display(Name = "f5capt")]
        public virtual string Field5Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field5Caption' instead.", true)]
        public virtual string _f5capt { get; set; }

        /// <summary>User defined field 5 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f5type")]
        [Display(Name = "f5type")]
        public virtual string Field5Type { get; set; }

        /// <summary>
        /// Slot 5 type twin. The slot 5 decimals twin below uses the short column name f5dec, while
        /// its mapped partner is spelled Field5Deciimals.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field5Type' instead.", true)]
        public virtual string _f5type { get; set; }

        /// <summary>User defined field 5 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f5mand")]
        [Display(Name = "f5mand")]
        public virtual bool Field5Mandatory { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field5Mandatory' instead.", true)]
        public virtual bool _f5mand { get; set; }

        /// <summary>User defined field 5 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f5len")]
        [Display(Name = "f5len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field5Length { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field5Length' instead.", true)]
        public virtual decimal _f5len { get; set; }

        /// <summary>User defined field 5 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f5dec")]
        [Display(Name = "f5dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field5Deciimals { get; set; }

        /// <summary>
        /// The Obsolete message names Field5Deciimals, the mapped property for f5dec. A rename must
        /// update this message, the Fields member and the guarded line in Into together.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field5Deciimals' instead.", true)]
        public virtual decimal _f5dec { get; set; }

        /// <summary>User defined field 6 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f6capt")]
        [Display(Name = "f6capt")]
        public virtual string Field6Caption { get; set; }

        /// <summary>
        /// Slot 6 caption twin; ExceptFields(Fields.Field6Caption) keeps the target's own slot 6
        /// caption during a copy.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field6Caption' instead.", true)]
        public virtual string _f6capt { get; set; }

        /// <summary>User defined field 6 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f6type")]
        [Display(Name = "f6type")]
        public virtual string Field6Type { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field6Type' instead.", true)]
        public virtual string _f6type { get; set; }

        /// <summary>User defined field 6 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f6mand")]
        [Display(Name = "f6mand")]
        public virtual bool Field6Mandatory { get; set; }

        /// <summary>
        /// Slot 6 mandatory twin; WithFields(Fields.Field6Mandatory) copies only Field6Mandatory
        /// and nothing else, not even the slot 6 caption.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field6Mandatory' instead.", true)]
        public virtual bool _f6mand { get; set; }

        /// <summary>User defined field 6 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f6len")]
        [Display(Name = "f6len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field6Length { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field6Length' instead.", true)]
        public virtual decimal _f6len { get; set; }

        /// <summary>User defined field 6 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f6dec")]
        [Display(Name = "f6dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field6Decimals { get; set; }

        /// <summary>
        /// Slot 6 decimals twin; Field6Decimals and Field6Length are independent values, and Into
        /// copies each one only when its own Fields member is selected.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field6Decimals' instead.", true)]
        public virtual decimal _f6dec { get; set; }

        /// <summary>User defined field 7 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f7capt")]
        [Display(Name = "f7capt")]
        public virtual string Field7Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field7Caption' instead.", true)]
        public virtual string _f7capt { get; set; }

        /// <summary>User defined field 7 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f7type")]
        [Display(Name = "f7type")]
        public virtual string Field7Type { get; set; }

        /// <summary>
        /// Slot 7 type twin; Into reads Field7Type from the source at the moment Into runs, not
        /// when CopyRecord was called.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field7Type' instead.", true)]
        public virtual string _f7type { get; set; }

        /// <summary>User defined field 7 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f7mand")]
        [Display(Name = "f7mand")]
        public virtual bool Field7Mandatory { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field7Mandatory' instead.", true)]
        public virtual bool _f7mand { get; set; }

        /// <summary>User defined field 7 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f7len")]
        [Display(Name = "f7len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field7Length { get; set; }

        /// <summary>
        /// Slot 7 length twin; the mapped length is a decimal, so 12.5 is a storable value within
        /// the -99 to 999 range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field7Length' instead.", true)]
        public virtual decimal _f7len { get; set; }

        /// <summary>User defined field 7 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f7dec")]
        [Display(Name = "f7dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field7Decimals { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field7Decimals' instead.", true)]
        public virtual decimal _f7dec { get; set; }

        /// <summary>User defined field 8 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f8capt")]
        [Display(Name = "f8capt")]
        public virtual string Field8Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field8Caption' instead.", true)]
        public virtual string _f8capt { get; set; }

        /// <summary>User defined field 8 data type</summary>
        /// <remarks>C=Character, N=Numeric, D=Date, L=Logic (yes/no)</remarks>
        /// <value>1 byte</value>
        [Column("f8type")]
        [Display(Name = "f8type")]
        public virtual string Field8Type { get; set; }

        /// <summary>
        /// Slot 8 type twin; slot 8 is the last slot with a type, mandatory flag, length, decimals,
        /// history flag and lookup list.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field8Type' instead.", true)]
        public virtual string _f8type { get; set; }

        /// <summary>User defined field 8 data entry mandatory</summary>
        /// <value>Logical</value>
        [Column("f8mand")]
        [Display(Name = "f8mand")]
        public virtual bool Field8Mandatory { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field8Mandatory' instead.", true)]
        public virtual bool _f8mand { get; set; }

        /// <summary>User defined field 8 data entry length</summary>
        /// <value>3 digit integer</value>
        [Column("f8len")]
        [Display(Name = "f8len")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field8Length { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field8Length' instead.", true)]
        public virtual decimal _f8len { get; set; }

        /// <summary>User defined field 8 data entry decimal places</summary>
        /// <value>1 byte</value>
        [Column("f8dec")]
        [Display(Name = "f8dec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Field8Decimals { get; set; }

        /// <summary>
        /// Slot 8 decimals twin. After slot 8 the class declares only captions until the history
        /// and lookup columns, which again cover slots 1 to 8.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field8Decimals' instead.", true)]
        public virtual decimal _f8dec { get; set; }

        /// <summary>User defined field 9 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f9capt")]
        [Display(Name = "f9capt")]
        public virtual string Field9Caption { get; set; }

        /// <summary>
        /// Slot 9 has only column f9capt. From here through slot 28, each slot is one caption with
        /// one twin, and Into copies each caption under its own Fields member.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field9Caption' instead.", true)]
        public virtual string _f9capt { get; set; }

        /// <summary>User defined field 10 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f10capt")]
        [Display(Name = "f10capt")]
        public virtual string Field10Caption { get; set; }

        /// <summary>
        /// Slot 10 caption twin; Fields.Field10Caption is the enum's first member, with value 0.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field10Caption' instead.", true)]
        public virtual string _f10capt { get; set; }

        /// <summary>User defined field 11 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f11capt")]
        [Display(Name = "f11capt")]
        public virtual string Field11Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field11Caption' instead.", true)]
        public virtual string _f11capt { get; set; }

        /// <summary>User defined field 12 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f12capt")]
        [Display(Name = "f12capt")]
        public virtual string Field12Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field12Caption' instead.", true)]
        public virtual string _f12capt { get; set; }

        /// <summary>User defined field 13 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f13capt")]
        [Display(Name = "f13capt")]
        public virtual string Field13Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field13Caption' instead.", true)]
        public virtual string _f13capt { get; set; }

        /// <summary>User defined field 14 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f14capt")]
        [Display(Name = "f14capt")]
        public virtual string Field14Caption { get; set; }

        /// <summary>
        /// Slot 14 caption twin; SetDefaultValues blanks Field14Caption along with every caption
        /// from 1 to 28.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field14Caption' instead.", true)]
        public virtual string _f14capt { get; set; }

        /// <summary>User defined field 15 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f15capt")]
        [Display(Name = "f15capt")]
        public virtual string Field15Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field15Caption' instead.", true)]
        public virtual string _f15capt { get; set; }

        /// <summary>User defined field 16 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f16capt")]
        [Display(Name = "f16capt")]
        public virtual string Field16Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field16Caption' instead.", true)]
        public virtual string _f16capt { get; set; }

        /// <summary>User defined field 17 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f17capt")]
        [Display(Name = "f17capt")]
        public virtual string Field17Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field17Caption' instead.", true)]
        public virtual string _f17capt { get; set; }

        /// <summary>User defined field 18 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f18capt")]
        [Display(Name = "f18capt")]
        public virtual string Field18Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field18Caption' instead.", true)]
        public virtual string _f18capt { get; set; }

        /// <summary>User defined field 19 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f19capt")]
        [Display(Name = "f19capt")]
        public virtual string Field19Caption { get; set; }

        /// <summary>
        /// Slot 19 caption twin; in the Fields enum and in Into, Field19Caption comes directly
        /// before Field1Caption.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field19Caption' instead.", true)]
        public virtual string _f19capt { get; set; }

        /// <summary>User defined field 20 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f20capt")]
        [Display(Name = "f20capt")]
        public virtual string Field20Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field20Caption' instead.", true)]
        public virtual string _f20capt { get; set; }

        /// <summary>User defined field 21 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f21capt")]
        [Display(Name = "f21capt")]
        public virtual string Field21Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field21Caption' instead.", true)]
        public virtual string _f21capt { get; set; }

        /// <summary>User defined field 22 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f22capt")]
        [Display(Name = "f22capt")]
        public virtual string Field22Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field22Caption' instead.", true)]
        public virtual string _f22capt { get; set; }

        /// <summary>User defined field 23 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f23capt")]
        [Display(Name = "f23capt")]
        public virtual string Field23Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field23Caption' instead.", true)]
        public virtual string _f23capt { get; set; }

        /// <summary>User defined field 24 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f24capt")]
        [Display(Name = "f24capt")]
        public virtual string Field24Caption { get; set; }

        /// <summary>
        /// Slot 24 caption twin; copying with WithFields(Fields.Field24Caption,
        /// Fields.Field25Caption) moves only these two captions.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field24Caption' instead.", true)]
        public virtual string _f24capt { get; set; }

        /// <summary>User defined field 25 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f25capt")]
        [Display(Name = "f25capt")]
        public virtual string Field25Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field25Caption' instead.", true)]
        public virtual string _f25capt { get; set; }

        /// <summary>User defined field 26 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f26capt")]
        [Display(Name = "f26capt")]
        public virtual string Field26Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field26Caption' instead.", true)]
        public virtual string _f26capt { get; set; }

        /// <summary>User defined field 27 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f27capt")]
        [Display(Name = "f27capt")]
        public virtual string Field27Caption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field27Caption' instead.", true)]
        public virtual string _f27capt { get; set; }

        /// <summary>User defined field 28 caption/field label</summary>
        /// <value>20 byte</value>
        [Column("f28capt")]
        [Display(Name = "f28capt")]
        public virtual string Field28Caption { get; set; }

        /// <summary>
        /// Slot 28 caption twin, the last caption; Fields.Field28Caption has enum value 25 because
        /// the enum is in text order.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field28Caption' instead.", true)]
        public virtual string _f28capt { get; set; }

        /// <summary>User defined field 1 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f1updhist")]
        [Display(Name = "f1updhist")]
        public virtual bool Field1HistoryUpdate { get; set; }

        /// <summary>
        /// History flag twin for slot 1. Only slots 1 to 8 have a history flag, and
        /// SetDefaultValues leaves Field1HistoryUpdate at its existing value.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field1HistoryUpdate' instead.", true)]
        public virtual bool _f1updhist { get; set; }

        /// <summary>User defined field 2 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f2updhist")]
        [Display(Name = "f2updhist")]
        public virtual bool Field2HistoryUpdate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field2HistoryUpdate' instead.", true)]
        public virtual bool _f2updhist { get; set; }

        /// <summary>User defined field 3 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f3updhist")]
        [Display(Name = "f3updhist")]
        public virtual bool Field3HistoryUpdate { get; set; }

        /// <summary>
        /// Slot 3 history twin; with ExceptFields(Fields.Field3HistoryUpdate), a copy keeps the
        /// target's own slot 3 history flag.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field3HistoryUpdate' instead.", true)]
        public virtual bool _f3updhist { get; set; }

        /// <summary>User defined field 4 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f4updhist")]
        [Display(Name = "f4updhist")]
        public virtual bool Field4HistoryUpdate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field4HistoryUpdate' instead.", true)]
        public virtual bool _f4updhist { get; set; }

        /// <summary>User defined field 5 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f5updhist")]
        [Display(Name = "f5updhist")]
        public virtual bool Field5HistoryUpdate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field5HistoryUpdate' instead.", true)]
        public virtual bool _f5updhist { get; set; }

        /// <summary>User defined field 6 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f6updhist")]
        [Display(Name = "f6updhist")]
        public virtual bool Field6HistoryUpdate { get; set; }

        /// <summary>
        /// Slot 6 history twin; the mapped flag is a plain bool, so it is either true or false with
        /// no third state.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field6HistoryUpdate' instead.", true)]
        public virtual bool _f6updhist { get; set; }

        /// <summary>User defined field 7 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f7updhist")]
        [Display(Name = "f7updhist")]
        public virtual bool Field7HistoryUpdate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field7HistoryUpdate' instead.", true)]
        public virtual bool _f7updhist { get; set; }

        /// <summary>User defined field 8 history update</summary>
        /// <remarks>Where history is recorded in contact history, whether to display this field in the history table for this record type.</remarks>
        /// <value>Logical</value>
        [Column("f8updhist")]
        [Display(Name = "f8updhist")]
        public virtual bool Field8HistoryUpdate { get; set; }

        /// <summary>
        /// Slot 8 history twin; in the enum, Fields.Field8HistoryUpdate sits among the other slot 8
        /// members, not beside the other history flags.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field8HistoryUpdate' instead.", true)]
        public virtual bool _f8updhist { get; set; }

        /// <summary>User defined field 1 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f1lookup")]
        [Display(Name = "f1lookup")]
        public virtual string Field1LookupValues { get; set; }

        /// <summary>
        /// Lookup twin for slot 1; Field1LookupValues holds the delimited list described on it and
        /// starts empty after SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field1LookupValues' instead.", true)]
        public virtual string _f1lookup { get; set; }

        /// <summary>User defined field 2 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f2lookup")]
        [Display(Name = "f2lookup")]
        public virtual string Field2LookupValues { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field2LookupValues' instead.", true)]
        public virtual string _f2lookup { get; set; }

        /// <summary>User defined field 3 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f3lookup")]
        [Display(Name = "f3lookup")]
        public virtual string Field3LookupValues { get; set; }

        /// <summary>
        /// Slot 3 lookup twin; Into copies the whole Field3LookupValues string as one value, so the
        /// list is never merged with the target's list.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field3LookupValues' instead.", true)]
        public virtual string _f3lookup { get; set; }

        /// <summary>User defined field 4 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f4lookup")]
        [Display(Name = "f4lookup")]
        public virtual string Field4LookupValues { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field4LookupValues' instead.", true)]
        public virtual string _f4lookup { get; set; }

        /// <summary>User defined field 5 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f5lookup")]
        [Display(Name = "f5lookup")]
        public virtual string Field5LookupValues { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field5LookupValues' instead.", true)]
        public virtual string _f5lookup { get; set; }

        /// <summary>User defined field 6 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f6lookup")]
        [Display(Name = "f6lookup")]
        public virtual string Field6LookupValues { get; set; }

        /// <summary>
        /// Slot 6 lookup twin; column f6lookup is read and written only through Field6LookupValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field6LookupValues' instead.", true)]
        public virtual string _f6lookup { get; set; }

        /// <summary>User defined field 7 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f7lookup")]
        [Display(Name = "f7lookup")]
        public virtual string Field7LookupValues { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Field7LookupValues' instead.", true)]
        public virtual string _f7lookup { get; set; }

        /// <summary>User defined field 8 lookup values</summary>
        /// <remarks>Values used to create list for lookups. For example, #Red#Green#Blue#Yellow#</remarks>
        /// <value>100 byte</value>
        [Column("f8lookup")]
        [Display(Name = "f8lookup")]
        public virtual string Field8LookupValues { get; set; }

        /// <summary>
        /// Slot 8 lookup twin, the last of the user-defined field columns before the record stamps.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Field8LookupValues' instead.", true)]
        public virtual string _f8lookup { get; set; }

        /// <summary>Creation Date</summary>
        /// <remarks>Records the date the record was created; set by the system to the current date when record is added.</remarks>
        /// <value>Date</value>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Unmapped date twin; it starts at DateTime.MinValue and SetDefaultValues never sets it,
        /// since only RecordCreationDate receives Now().
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>Last Modified</summary>
        /// <remarks>Records the date the record was last modified; set by the system to the current date every time the record is modified.</remarks>
        /// <value>Date</value>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Twin of RecordLastModifiedDate; neither date is in the Fields enum, so a copy keeps the
        /// target's own stamps.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>State</summary>
        /// <remarks>Record status</remarks>
        /// <value>1=Active, 2=Deleted, 3=Transaction Locked</value>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Twin of RecordStatus; RecordStatusType below reads and writes the mapped RecordStatus,
        /// never this property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// An enum view of the state code that is not stored, because NotMapped keeps it out of the
        /// table; both accessors work on the mapped RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Tests the codes in order: 1 gives Active, 2 gives Deleted, 3 gives Transaction,
                // and any other code, such as 0 on an entity never given starting values, gives
                // UnknownType.
                return RecordStatus == 1
                    ? RecordStatusTypes.Active
                    : RecordStatus == 2
                        ? RecordStatusTypes.Deleted
                        : RecordStatus == 3
                            ? RecordStatusTypes.Transaction
                            : RecordStatusTypes.UnknownType;
            }
            // Translates an enum value back into the numeric code held in the state column.
            set
            {
                switch (value)
                {
                    // Active writes code 1, matching the getter's first test, so setting Active
                    // and reading it back returns Active.
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    // Deleted writes code 2, so setting Deleted and then reading RecordStatusType
                    // returns Deleted.
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
    }
}
