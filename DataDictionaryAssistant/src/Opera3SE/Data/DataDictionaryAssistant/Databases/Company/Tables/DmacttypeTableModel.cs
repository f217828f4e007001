/*
 * Describes one table to the data dictionary assistant: its table name, caption, module,
 * availability flags, columns and joins. Most of this is constant, so the interface members simply
 * return literals. The column list is built lazily, on the first read of Fields, by
 * InitialiseFieldList. Three helper methods build the columns that carry shortlist values. Joins
 * come in from outside through AddJoin after construction, and ParentJoins and ChildJoins filter
 * that one list by whether this instance sits on the child or the parent side, so they only give
 * full results once every relevant join has been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  /// <summary>
  /// Every member except Fields is an explicit IDataDictionaryTable implementation, so those
  /// members can be reached only through a reference typed as the interface, not through
  /// DmacttypeTableModel itself.
  /// </summary>
  public class DmacttypeTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read, so building the 39 field objects is deferred until
    /// somebody actually asks for columns.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    /// <summary>
    /// Assigned once by the constructor and only read afterwards, through the Database property.
    /// </summary>
    IDataDictionaryDatabase _database = null;

    /// <summary>
    /// Internal, so only code in the same assembly can create the table and register it with its
    /// owning database; parentDatabase is stored as given, without a null check.
    /// </summary>
    internal DmacttypeTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// One list holds every join involving this table, in both directions; it is created at
    /// declaration, so AddJoin works straight after construction.
    /// </summary>
    List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    /// <summary>
    /// Appends without any check: adding the same join twice makes it appear twice everywhere, and
    /// a join whose ParentTable and ChildTable are both some other table still shows in Joins but
    /// in neither ParentJoins nor ChildJoins.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get
      {
        return _database;
      }
    }

    /// <summary>
    /// Hands back the live list typed as a read-only collection rather than a copy, so a caller
    /// holding this reference sees joins added later by AddJoin.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get
      {
        return _joins;
      }
    }

    string IDataDictionaryTable.Module
    {
      get
      {
        return "Sales Pipeline Management";
      }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get
      {
        return "X";
      }
    }

    string IDataDictionaryTable.Caption
    {
      get
      {
        return "Activity Types";
      }
    }

    string IDataDictionaryTable.TableName
    {
      get
      {
        return "dmacttype";
      }
    }

    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get
      {
        return true;
      }
    }

    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get
      {
        return 
          true
        ;
      }
    }

    /// <summary>
    /// Builds the list on first access and then reuses it; AsReadOnly returns a new wrapper each
    /// call, but every wrapper views the same underlying list, and callers cannot add or remove
    /// fields through it.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        if (_fields == null)
          InitialiseFieldList();

        return _fields.AsReadOnly();
      }
    }

    /// <summary>
    /// A parent join is one in which this table is the child, so it points up to a parent table.
    /// Interface operands make == a reference comparison, so only this exact instance matches.
    /// ToList takes a snapshot, so, unlike Joins, the result does not reflect joins added
    /// afterwards. A self-join, with this table on both sides, appears here and in ChildJoins.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        return (from j in _joins
                where j.ChildTable == this
                select j).ToList().AsReadOnly();
      }
    }

    /// <summary>
    /// Mirror of ParentJoins: keeps the joins where this instance is the parent, again by reference
    /// and as a snapshot copy.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        return (from j in _joins
                where j.ParentTable == this
                select j).ToList().AsReadOnly();
      }
    }

    /// <summary>
    /// Produces 39 fields in alphabetical order of field name. Plain columns are built inline with
    /// matching short and long descriptions. The three option columns come from helper methods
    /// because they also need shortlist values. Calling this again would replace _fields with a
    /// fresh list and drop the old objects.
    /// </summary>
    private void InitialiseFieldList()
    {
      // The new list is assigned before any Add, so every Add below goes into it.
      _fields = new List<IDataDictionaryField>();

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"activcolor",
          shortDescription: @"Activity Colour",
          longDescription: @"Activity Colour",
          fieldType: FieldDataTypes.LONG
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"applydisc",
          shortDescription: @"Apply SOP Discounts",
          longDescription: @"Apply SOP Discounts",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"autoemail",
          shortDescription: @"Automatic Email Notification",
          longDescription: @"Automatic Email Notification",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"callout",
          shortDescription: @"Scheduling Activity Type",
          longDescription: @"Scheduling Activity Type",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"charge",
          shortDescription: @"Default Charge",
          longDescription: @"Default Charge",
          fieldType: FieldDataTypes.LONG
          ));

      // chargeopt comes from a helper because it carries shortlist values; it is added at this
      // point so that it sits in name order between charge and chargeover.
      _fields.Add(Field_chargeopt());

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"chargeover",
          shortDescription: @"Charge override",
          longDescription: @"Charge override",
          fieldType: FieldDataTypes.BIT
          ));

      // cinactive is a CHAR column captioned Status, and linactive further down is a separate BIT
      // column; they are two distinct fields.
      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"cinactive",
          shortDescription: @"Status",
          longDescription: @"Status",
          fieldType: FieldDataTypes.CHAR
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"code",
          shortDescription: @"Code",
          longDescription: @"Code",
          fieldType: FieldDataTypes.CHAR
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"cost",
          shortDescription: @"Default Cost",
          longDescription: @"Default Cost",
          fieldType: FieldDataTypes.LONG
          ));

      // Same pattern as chargeopt: the helper supplies the shortlist, and this position keeps
      // costopt between cost and costover.
      _fields.Add(Field_costopt());

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"costover",
          shortDescription: @"Allow Cost To Be Overridden",
          longDescription: @"Allow Cost To Be Overridden",
          fieldType: FieldDataTypes.BIT
          ));

      // datecreated and datemodified are the only DATE-typed fields in the list.
      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"datecreated",
          shortDescription: @"Date created",
          longDescription: @"Date created",
          fieldType: FieldDataTypes.DATE
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"datemodified",
          shortDescription: @"Date modified",
          longDescription: @"Date modified",
          fieldType: FieldDataTypes.DATE
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"defownerid",
          shortDescription: @"Default Owner ID",
          longDescription: @"Default Owner ID",
          fieldType: FieldDataTypes.GUID
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"descript",
          shortDescription: @"Description",
          longDescription: @"Description",
          fieldType: FieldDataTypes.CHAR
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"duration",
          shortDescription: @"Default Duration",
          longDescription: @"Default Duration",
          fieldType: FieldDataTypes.LONG
          ));

      // id and defownerid are the two GUID-typed fields.
      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"id",
          shortDescription: @"Id",
          longDescription: @"Id",
          fieldType: FieldDataTypes.GUID
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"lcosting",
          shortDescription: @"Job Costing Analysis Flag",
          longDescription: @"Job Costing Analysis Flag",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"linactive",
          shortDescription: @"Inactive Activity Type",
          longDescription: @"Inactive Activity Type",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"location",
          shortDescription: @"Default Location",
          longDescription: @"Default Location",
          fieldType: FieldDataTypes.CHAR
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"minmins",
          shortDescription: @"Minimum Minutes Charge",
          longDescription: @"Minimum Minutes Charge",
          fieldType: FieldDataTypes.LONG
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"panalysis",
          shortDescription: @"Purchase Analysis Code",
          longDescription: @"Purchase Analysis Code",
          fieldType: FieldDataTypes.CHAR
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"priority",
          shortDescription: @"Default Priority",
          longDescription: @"Default Priority",
          fieldType: FieldDataTypes.CHAR
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"roundmins",
          shortDescription: @"Round To Minutes Charge",
          longDescription: @"Round To Minutes Charge",
          fieldType: FieldDataTypes.LONG
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"sanalysis",
          shortDescription: @"Sales Analysis Code",
          longDescription: @"Sales Analysis Code",
          fieldType: FieldDataTypes.CHAR
          ));

      // schdopt is the third and last field built by a helper; its position keeps it between
      // sanalysis and schedrecur.
      _fields.Add(Field_schdopt());

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"schedrecur",
          shortDescription: @"Schedule Recurring On Save",
          longDescription: @"Schedule Recurring On Save",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"showhist",
          shortDescription: @"Show As History",
          longDescription: @"Show As History",
          fieldType: FieldDataTypes.BIT
          ));

      // state is the only MEMO-typed field; every other text column here is CHAR.
      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"state",
          shortDescription: @"State",
          longDescription: @"State",
          fieldType: FieldDataTypes.MEMO
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"stockin",
          shortDescription: @"Stock Movement In Flag",
          longDescription: @"Stock Movement In Flag",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"stockout",
          shortDescription: @"Stock Movement Out Flag",
          longDescription: @"Stock Movement Out Flag",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"stocktosop",
          shortDescription: @"Transfer Stock Ref. To SOP",
          longDescription: @"Transfer Stock Ref. To SOP",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"uplift",
          shortDescription: @"Percentage Uplift",
          longDescription: @"Percentage Uplift",
          fieldType: FieldDataTypes.LONG
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"wcons",
          shortDescription: @"Worksheet Consumable Type",
          longDescription: @"Worksheet Consumable Type",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"wexp",
          shortDescription: @"Worksheet Expense Entry Type",
          longDescription: @"Worksheet Expense Entry Type",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"wpart",
          shortDescription: @"Worksheet Parts Entry Type",
          longDescription: @"Worksheet Parts Entry Type",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"wreq",
          shortDescription: @"Worksheet Request Type",
          longDescription: @"Worksheet Request Type",
          fieldType: FieldDataTypes.BIT
          ));

      _fields.Add(new DataDictionaryAssistantField(
          fieldName: @"wtime",
          shortDescription: @"Worksheet Time Entry Type",
          longDescription: @"Worksheet Time Entry Type",
          fieldType: FieldDataTypes.BIT
          ));
    }

    /// <summary>
    /// Returns a new LONG field each time it is called. It then attaches 12 shortlist values with
    /// codes "1" to "12", added in ascending order. The codes are passed as strings even though the
    /// field type is LONG. Each value also gets a PascalCase name and two identical description
    /// strings.
    /// </summary>
    DataDictionaryAssistantField Field_chargeopt()
    {
      DataDictionaryAssistantField field = new DataDictionaryAssistantField(
          fieldName: @"chargeopt",
          shortDescription: @"Charging Option",
          longDescription: @"Charging Option",
          fieldType: FieldDataTypes.LONG);
      field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("1", "NotChargeable", "Not Chargeable", "Not Chargeable"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "FixedCharge", "Fixed Charge", "Fixed Charge"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "ChargedAtCost", "Charged at Cost", "Charged at Cost"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "CostPlusPercent", "Cost + Percentage Uplift", "Cost + Percentage Uplift"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "CostPlusFixedCharge", "Cost + Fixed Charge", "Cost + Fixed Charge"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "RateTimesDuration", "Fixed Hourly Rate * Duration", "Fixed Hourly Rate * Duration"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "SpecifiedAtBilling", "Specified at billing", "Specified at billing"));
      // Code 8 is still registered even though its label says Not Used, so the codes run from 1 to
      // 12 without a gap.
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "NOTUSED", "Not Used", "Not Used"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("9", "ChargePerTimeQty", "Charge per * quantity", "Charge per * quantity"));
      // Codes 10 and 12 differ only in where the hourly charge comes from, employee or customer;
      // each is multiplied by duration.
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("10", "EmployeeChargeTimesDuration", "Employee hourly charge * duration", "Employee hourly charge * duration"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "SellPriceTimeQty", "Stock/SOP selling price * quantity", "Stock/SOP selling price * quantity"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("12", "CustomerChargeTimesDuration", "Customer hourly charge * duration", "Customer hourly charge * duration"));

      return field;
    }

    /// <summary>
    /// Same construction as Field_chargeopt, with seven costing values coded "1" to "7" in
    /// ascending order. Like the other helpers, it is called only from InitialiseFieldList, so each
    /// build of the field list gets its own instance.
    /// </summary>
    DataDictionaryAssistantField Field_costopt() 
    {
      DataDictionaryAssistantField field = new DataDictionaryAssistantField(
          fieldName: @"costopt",
          shortDescription: @"Costing Option",
          longDescription: @"Costing Option",
          fieldType: FieldDataTypes.LONG);
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NoCost", "No Cost", "No Cost"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "FixedCost", "Fixed Cost", "Fixed Cost"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "EmployeeDuration", "Employee Hourly Cost * Duration", "Employee Hourly Cost * Duration"));
      // Code 4 combines codes 3 and 2: the employee hourly cost times duration, plus the fixed
      // cost.
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "EmployeeDurationPlusFixed", "(Employee Hourly Cost * Duration) + Fixed Cost", "(Employee Hourly Cost * Duration) + Fixed Cost"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "CostAtBilling", "Cost Specifed at Billing Stage", "Cost Specifed at Billing Stage"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "CostPerTimesQuantity", "Cost Per * Quantity Entered", "Cost Per * Quantity Entered"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "StockCostTimeQuantity", "Stock Cost * Quantity Entered", "Stock Cost * Quantity Entered"));

      return field;
    }

    /// <summary>
    /// Builds the scheduling-option field with five values coded "1" to "5"; code 1 means no
    /// scheduling, and the others name how an activity is scheduled.
    /// </summary>
    DataDictionaryAssistantField Field_schdopt() 
    {
      DataDictionaryAssistantField field = new DataDictionaryAssistantField(
          fieldName: @"schdopt",
          shortDescription: @"Scheduling Option",
          longDescription: @"Scheduling Option",
          fieldType: FieldDataTypes.LONG);
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NoSchedule", "Do not schedule activities of this type", "Do not schedule activities of this type"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Appointment", "Schedule as appointment", "Schedule as appointment"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Task", "Schedule as task", "Schedule as task"));
      // Codes 4 and 5 are both meeting requests; they differ only in whether external attendees
      // are included (code 4) or internal only (code 5).
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "MeetingAll", "Schedule as meeting request (internal & external)", "Schedule as meeting request (internal & external)"));
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "MeetingInternal", "Schedule as meeting request (internal only)", "Schedule as meeting request (internal only)"));

      return field;
    }
  }
}
