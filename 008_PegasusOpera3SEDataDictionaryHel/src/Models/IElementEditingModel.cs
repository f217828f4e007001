namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    /// <summary>
    /// Calculated field
    /// </summary>
    public enum CalculatedFieldElement
    {
        /// <summary>
        /// Members are used as keys for editable elements, so renaming one changes which element a
        /// key refers to.
        /// </summary>
        Caption,
        CalculatedFieldType,
        VerboseName,
        Comments,
        Exclude
    }

    /// <summary>
    /// Calculated field item
    /// </summary>
    public enum CalculatedFieldItemElement
    {
        ItemVerboseName,
        Order,
        Exclude
    }

    /// <summary>
    /// Data query
    /// </summary>
    public enum DataQueryElement
    {
        /// <summary>
        /// Several of these element enums repeat member names such as Exclude and VerboseName; each
        /// enum keeps its own underlying values, so they cannot be cast between enums by name.
        /// </summary>
        DataQueryId,
        Name,
        VerboseName,
        Caption,
        PrimaryTable,
        Module,
        SQLServerView,
        TopRecords,
        DistinctRecords,
        DefaultVisibility,
        IncludeDeletedRecords,
        Exclude
    }

    /// <summary>
    /// Data query field
    /// </summary>
    public enum DataQueryFieldElement
    {
        FieldId,
        ValueType,
        Value,
        VerboseName,
        Caption,
        FieldNumber,
        Exclude
    }

    /// <summary>
    /// Data query sequence field
    /// </summary>
    public enum DataQuerySequenceFieldElement
    {
        /// <summary>
        /// Unlike the query field element, sequence fields have no identifier or captions, only
        /// value, position and sort order.
        /// </summary>
        ValueType,
        Value,
        FieldNumber,
        SortOrder,
        Exclude
    }

    /// <summary>
    /// Database
    /// </summary>
    public enum DatabaseElement
    {
        Name,
        ClientContainerName,
        ClientStoredProcedures,
        Comments
    }

    /// <summary>
    /// Complex field value
    /// </summary>
    public enum ComplexFieldValueElement
    {
        Name,
        VerboseName,
        Caption,
        Comments
    }

    /// <summary>
    /// Complex field method
    /// </summary>
    public enum ComplexMethodElement
    {
        MethodType,
        Language,
        ComponentName,
        Namespace,
        ClassName,
        FunctionName
    }

    /// <summary>
    /// Complex field method parameter
    /// </summary>
    public enum ComplexMethodParameterElement
    {
        ParameterName,
        SourceValueType,
        SourceJoin,
        SourceValue
    }

    /// <summary>
    /// Populate Dynamic Shortlist
    /// </summary>
    public enum DynamicShortlistTypes
    {
        /// <summary>
        /// None is the first member, so a default-initialised value means no shortlist is
        /// populated.
        /// </summary>
        None,
        TableList,
        FieldListPlusCommonLiteralValues,
        FieldList,
        FieldListVisibleToClient,
        AllTableItemsList,
        LinkedDatabaseList,
        OneToOneJoinedTables,
        SqlServerScripts
    }

    /// <summary>
    /// Origin of an element
    /// </summary>
    public enum ElementOrigin
    {
        /// <summary>
        /// NotSpecified is zero, so an unset origin reads as not specified rather than as parent or
        /// live.
        /// </summary>
        NotSpecified,
        ParentDataDictionary,
        LiveDataDictionary
    }

    /// <summary>
    /// Determines pattern checking for this definition element
    /// Do not change the internal ordering
    /// </summary>
    internal enum ElementTextPattern
    {
        /// <summary>
        /// Underlying integer values follow this declaration order, so inserting or reordering
        /// members changes stored or compared values.
        /// </summary>
        AlphaNumeric,
        StartsWithCharacter,
        PropertyOrClassName,
        PropertyPath,
        SqlServerIdentifier,
        FoxproIdentifier,
        FoxproTableName
    }

    /// <summary>
    /// Determines the expected value type for the definition element
    /// </summary>
    public enum ElementValueType
    {
        /// <summary>
        /// MultiTextValue differs from MultilineText; the former holds several values, the latter
        /// one text spanning lines.
        /// </summary>
        Text,
        MultilineText,
        MultiTextValue,
        Integer,
        Boolean
    }

    /// <summary>
    /// Enumerated field
    /// </summary>
    public enum EnumeratedFieldElement
    {
        Name,
        EnumeratorVerboseName,
        EnumeratorCollectionVerboseName,
        EnumeratorCodesVerboseName,
        EnumeratorCaption,
        EnumeratorComments,
        EnumeratorDefaultValue,
        DisplayTextVerboseName,
        DisplayTextCaption,
        DisplayTextComments,
        DisplayTextDefaultValue
    }

    /// <summary>
    /// Enumerator item
    /// </summary>
    public enum EnumeratorElement
    {
        Key,
        Value,
        DisplayText,
        ShortDisplayText,
        Comments
    }

    /// <summary>
    /// Field
    /// </summary>
    public enum FieldElement
    {
        FieldName,
        FieldNumber,
        FieldType,
        FieldLength,
        FieldDecimals,
        Caption,
        ShortCaption,
        VerboseName,
        DefaultLiteralValue,
        Comments,
        RangeFrom,
        RangeTo,
        UniqueValue,
        Mandatory,
        TextPattern,
        PWXServices,
        DefaultFunctionValue,
        Exclude,
        VisibleToClient,
        ClientFormat,
        ClientInputMask,
        ClientRuleExpression,
        ClientRuleText,
        Calculated
    }

    /// <summary>
    /// Field join item
    /// </summary>
    public enum FieldJoinElement
    {
        /// <summary>
        /// Parent and child sides each carry a type, a value and a start and end, so the two halves
        /// are kept symmetrical.
        /// </summary>
        ParentJoinType,
        ParentValue,
        ParentValueStart,
        ParentValueEnd,
        JoinId,
        ChildJoinType,
        ChildValue,
        ChildValueStart,
        ChildValueEnd
    }

    /// <summary>
    /// Field PDS Context item
    /// </summary>
    public enum FieldPDSContextElement
    {
        ContextName,
        Exclude
    }

    /// <summary>
    /// Index
    /// </summary>
    public enum IndexElement
    {
        /// <summary>
        /// Unique, clustered and primary key are separate flags, so a combination of them is
        /// possible.
        /// </summary>
        IndexName,
        Unique,
        Clustered,
        PrimaryKey,
        Exclude,
        PadIndex,
        FillFactor,
        IgnoreDuplicates
    }

    /// <summary>
    /// Index field
    /// </summary>
    public enum IndexFieldElement
    {
        FieldName,
        SortOrder,
        IndexOrder
    }

    /// <summary>
    /// Client index
    /// </summary>
    public enum ClientIndexElement
    {
        /// <summary>
        /// Expression holds the client expression, and SqlServerExpression holds its separate
        /// server form.
        /// </summary>
        IndexName,
        IndexOrder,
        Expression,
        Filter,
        IndexType,
        SortOrder,
        SqlServerExpression
    }

    /// <summary>
    /// Linked Database
    /// </summary>
    public enum LinkedDatabaseElement
    {
        Name,
        Comments,
        LinkTable,
        LinkField
    }

    /// <summary>
    /// Origin of a model
    /// </summary>
    public enum ModelOrigin
    {
        /// <summary>
        /// Parent dictionaries are split into sealed and unsealed, unlike ElementOrigin, so the two
        /// enums cannot be mapped one to one by value.
        /// </summary>
        NotSpecified,
        SealedParentDataDictionary,
        UnsealedParentDataDictionary,
        LiveDataDictionary
    }

    /// <summary>
    /// Module
    /// </summary>
    public enum ModuleElement
    {
        ModuleCode,
        Name,
        ClientCommandId,
        ReporterCommandId
    }

    /// <summary>
    /// Obsolete field
    /// </summary>
    public enum ObsoleteFieldElement
    {
        ObsoleteName,
        CreationDate,
        Comments,
        Exclude
    }

    /// <summary>
    /// PDS context
    /// </summary>
    public enum PDSContextElement
    {
        ContextName,
        Caption,
        Group,
        Position,
        MatchingType
    }

    /// <summary>
    /// PDS display items
    /// </summary>
    public enum PDSDisplayItemElement
    {
        ItemName,
        ShowInHeaderKey,
        HeaderKeyPosition,
        ShowInGrid,
        ShowInReport,
        MaskContent,
        GridPosition,
        ClientOutputSql,
        Exclude
    }

    /// <summary>
    /// Permissions
    /// </summary>
    public enum PermissionElement
    {
        Role,
        Access
    }

    /// <summary>
    /// PWX services
    /// </summary>
    public enum PwxServiceElement
    {
        ServiceName,
        Description,
        Mandatory
    }

    /// <summary>
    /// PWX tables / fields
    /// </summary>
    public enum PwxTableElement
    {
        Name,
        KeyField
    }

    /// <summary>
    /// SQL id
    /// </summary>
    public enum SqlDefinitionElement
    {
        /// <summary>
        /// The where clause members come in pairs, each clause followed by its comments.
        /// </summary>
        SqlId,
        RefreshType,
        FetchDataOnOpen,
        Comments,
        IncludedAllFields,
        IncludeAllIndexes,
        /// <summary>
        /// The member name is spelt ReadwhereClause; references by name must use this exact casing.
        /// </summary>
        ReadwhereClause,
        ReadWhereClauseComments,
        NextWhereClause,
        NextWhereClauseComments,
        PreviousWhereClause,
        PreviousWhereClauseComments,
        UpdateWhereClause,
        UpdateWhereClauseComments,
        UniqueWhereClause,
        UniqueWhereClauseComments,
        NavigateWhereClause,
        NavigateWhereClauseComments,
        SendFullFieldLength,
        UseExcludedUpdateFieldList
    }

    /// <summary>
    /// SQL include explicit field
    /// </summary>
    public enum SqlDefinitionIncludedFieldElement
    {
        Name,
        Exclude
    }

    /// <summary>
    /// SQL excluded update field
    /// </summary>
    public enum SqlDefinitionExcludedUpdateFieldElement
    {
        Name,
        Exclude
    }

    /// <summary>
    /// SQL index explicit field
    /// </summary>
    public enum SqlDefinitionIndexElement
    {
        Name,
        Exclude
    }

    /// <summary>
    /// SQL Script
    /// </summary>
    public enum SqlScriptElement
    {
        Name,
        Contents
    }

    /// <summary>
    /// Table
    /// </summary>
    public enum TableElement
    {
        TableName,
        Module,
        VerbosePluralName,
        VerboseSingularName,
        Caption,
        Comments,
        Exclude,
        UpdateKeyField,
        DisplayKeyField,
        ExistsInOpera3DataDictionary,
        ClientRuleExpression,
        ClientRuleText,
        ClientModuleCode,
        SeedOnCreation,
        SeedOnUpgrade,
        SeedForDemoData,
        SeedingRowIdField,
        AutoSeedIdColumn,
        PDSGroup,
        PDSClientKeyExpression,
        PDSRelatedTable,
        AvailableInXRL,
        AvailableInReportingServices,
        DefaultReportingVisibility,
        MirrorTable,
        Minimal,
        MandatoryIncludes
    }

    /// <summary>
    /// Table join
    /// </summary>
    public enum TableJoinElement
    {
        Name,
        JoinType,
        ParentDatabase,
        ParentTable,
        ParentVerboseName,
        ParentTableCaption,
        ParentTableComments,
        ChildTable,
        ChildVerboseName,
        ChildTableCaption,
        ChildTableComments,
        ChildHasParent,
        Exclude
    }

    /// <summary>
    /// The acccess types
    /// </summary>
    public enum UserEditableTypes
    {
        /// <summary>
        /// AlwaysWriteable is zero, so an unset value means the element can be edited.
        /// </summary>
        AlwaysWriteable,
        ReadOnlyUnlessNew,
        AlwaysReadOnly,
        ReadOnlyWhenSealed,
        ReadOnlyUnlessOwner,
        ReadOnlyForThirdPartyDevelopers,
        AlwaysResetOnly
    }

    /// <summary>
    /// User role
    /// </summary>
    public enum UserRoleElement
    {
        Name,
        DisplayName,
        AccessAllItems,
        SQLServerRole,
        Modules,
        Exclude
    }

    /// <summary>
    /// The visibility types
    /// </summary>
    public enum VisibilityTypes
    {
        /// <summary>
        /// AlwaysVisible is zero, so an unset value means visible.
        /// </summary>
        AlwaysVisible,
        AlwaysHidden,
        HiddenFromThirdPartyDevelopers
    }

    /// <summary>
    /// Seeding row
    /// </summary>
    public enum SeedingRowElement
    {
        RowId,
        Exclude,
        Deleted,
        Cells
    }
}
