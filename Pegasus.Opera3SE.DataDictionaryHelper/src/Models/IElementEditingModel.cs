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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        CalculationType, Comment, FriendlyName, SuppressCalculatedField
    }

    /// <summary>
    /// Calculated field item
    /// </summary>
    public enum CalculatedFieldItemElement
    {
        ItemVerboseName,
        Order,
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        FieldName, Precedence, AnalysisCodeOnly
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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        QueryName, VerboseDescription, MainTableName, QueryGroup, CreateSqlServerView, SQLServerViewCreated, TopClause, IsDistinct, DefaultPermissions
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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Alias, FieldOrFunction, Sequence, IsLocked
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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        AscendingOrDescending, FieldName, FieldOrIndex, Sequence, IsLocked
    }

    /// <summary>
    /// Database
    /// </summary>
    public enum DatabaseElement
    {
        Name,
        ClientContainerName,
        ClientStoredProcedures,
        Comments,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Code, CompanyCode, DatabaseName, Comment, StoredProcedures
    }

    /// <summary>
    /// Complex field value
    /// </summary>
    public enum ComplexFieldValueElement
    {
        Name,
        VerboseName,
        Caption,
        Comments,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Comment, FriendlyName, Value, Access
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
        FunctionName,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Type, Method, DataHelperComponent, ObjectValue, PropertyOrMethod, Value
    }

    /// <summary>
    /// Complex field method parameter
    /// </summary>
    public enum ComplexMethodParameterElement
    {
        ParameterName,
        SourceValueType,
        SourceJoin,
        SourceValue,
        // Names the component generator reads these elements by; ElementAliases maps them.
        ParameterType, Type, ParameterSource, SourceValueObject, ParameterValue, VerboseText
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
        DisplayTextDefaultValue,
        // Names the component generator reads these elements by; ElementAliases maps them.
        FieldName, EnumeratorName, ConstantsClassName, VerboseName, FieldVerboseName, Comments, FieldComments, DefaultValue, DisplayPropertyCaption, DisplayPropertyComments, DisplayPropertyDefaultValue, DisplayPropertyVerboseName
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
        Comments,
        // Names the component generator reads these elements by; ElementAliases maps them.
        EnumeratorValue, ShortlistValue, EnumeratorConstant, EnumeratorConstantName, EnumeratorComments, Translation, ShortTranslation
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
        Calculated,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Name, DataItem, Access, DataType, Type, FieldDataType, ColumnDataType, Length, Decimals, DecimalPlaces, PlaceToRightOfDecimal, Description, FriendlyName, Heading, ShortDescription, FriendlyFieldName, Comment, Notes, Default, DefaultValue, UserDefaultValue, SystemDefaultValue, GeneratedDefaultValue, Expression, Minimum, MinimumValue, Maximum, MaximumValue, CannotBeEmpty, IsUnique, RegularExpression, RegexFormat, DisplayFormat, InputMask, Rule, RuleMessage, IsCalculated, IsExcluded, Order, OrderInFile, Position, Posn, Hidden, ByteOffset, AnonymisationType, GenerateGuid, IncludeFieldList, IsAuto, NullAble, OwnedByRelationship, OwnsRelationship, Persistent, Primary, SystemField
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
        ChildValueEnd,
        // Names the component generator reads these elements by; ElementAliases maps them.
        ChildField, FromField, ChildType, ChildFieldType, FromType, ChildStart, ChildFieldTextStart, ChildValueStartPosition, FromStart, ChildEnd, ChildFieldTextEnd, ChildValueEndPosition, FromEnd, ParentField, ToField, ParentType, ParentFieldType, ToType, ParentStart, ParentFieldTextStart, ParentValueTextStartPosition, ToStart, ParentEnd, ParentFieldTextEnd, ParentValueTextEndPosition, ToEnd, Access
    }

    /// <summary>
    /// Field PDS Context item
    /// </summary>
    public enum FieldPDSContextElement
    {
        ContextName,
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Name, OwnedByRelationship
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
        IgnoreDuplicates,
        // Names the component generator reads these elements by; ElementAliases maps them.
        IndexShortName, IsPrimaryKey, Exists
    }

    /// <summary>
    /// Index field
    /// </summary>
    public enum IndexFieldElement
    {
        FieldName,
        SortOrder,
        IndexOrder,
        // Names the component generator reads these elements by; ElementAliases maps them.
        FieldNumber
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
        SqlServerExpression,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Name, Sequence, TagOrder, IndexExpression, CreateIndexExpression, IndexCondition, Order, SortOrderSuffix
    }

    /// <summary>
    /// Linked Database
    /// </summary>
    public enum LinkedDatabaseElement
    {
        Name,
        Comments,
        LinkTable,
        LinkField,
        // Names the component generator reads these elements by; ElementAliases maps them.
        LinkedTable, LinkedColumn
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
        ReporterCommandId,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Code, CommandId
    }

    /// <summary>
    /// Obsolete field
    /// </summary>
    public enum ObsoleteFieldElement
    {
        ObsoleteName,
        CreationDate,
        Comments,
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        FieldName, AnalysisCodeOnly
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
        MatchingType,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Name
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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Field, KeyField, KeyFieldPosition, DisplayAvailability, DisplayMask, SqlExpresion, DisplayDataOrChar, OwnedByRelationship
    }

    /// <summary>
    /// Permissions
    /// </summary>
    public enum PermissionElement
    {
        Role,
        Access,
        // Names the component generator reads these elements by; ElementAliases maps them.
        RoleName, AccessType, PermissionType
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
        UseExcludedUpdateFieldList,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Name, FetchOnOpen, IncludeAllFields, ReadWhereClause, NavigatePreviousWhereClause, OptimizeWhereClause, UniqueIdWhereClause, ReturnFieldSize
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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Deleted
    }

    /// <summary>
    /// SQL index explicit field
    /// </summary>
    public enum SqlDefinitionIndexElement
    {
        Name,
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Deleted
    }

    /// <summary>
    /// SQL Script
    /// </summary>
    public enum SqlScriptElement
    {
        Name,
        Contents,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Content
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
        MandatoryIncludes,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Name, FileName, Code, ShortTableName, ModuleName, Group, Description, TableDescription, CollectionCaption, Summary, PluralVerboseName, CollectionOfThisType, DbSetName, SingularVerboseName, VerboseName, TableRowClass, TableClassName, EntityName, KeyField, RelatedTable, KeyFields, TableRowKeyFields, RuleExpression, RuleText, AvailableForReportingServices, IsExposedViaReportingService, AvailableForXRL, IsExcluded, SeedCleanInstallData, SeedDataOnMigration, HasDemoData, IncludeSeedingInDemodata, AutoIncrement, DefaultPermissions, MonitorTablePermissions, ClonableCopyParentTable, Access, IsReadOnlyInMonitor, MustMaintainSeedData, SeedDataOverwriteWithCSharp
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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        JoinName, VerboseName, Cardinality, ConditionExpression, PrimaryTable, LinkedTable, ForeignTable, JoinTable, ThisTable, ParentComment, ParentComments, ChildComment, ChildComments, ParentFieldFriendlyName, ChildFieldFriendlyName, ParentFieldVerboseName, NavigationalProperty, ChildFieldVerboseName, Access, Returned, IsReportable, SuppressParentRelation, ChildUpdateKeyField, ParentUpdateKeyField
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
        Exclude,
        // Names the component generator reads these elements by; ElementAliases maps them.
        UserRoleName, UserRoleDescription, CanAccessAllItems, IsAdmin, IsAdministrator, IsSQLServerRole, IsSqlServerRole, Inactive, ApiAccess, Visible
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
        Cells,
        // Names the component generator reads these elements by; ElementAliases maps them.
        Ignore, ValidForAllCompanies
    }
}
