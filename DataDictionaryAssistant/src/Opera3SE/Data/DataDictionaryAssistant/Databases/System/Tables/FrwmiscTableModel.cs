using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    //AUTO-GENERATED WITH DATA DICTIONARY. DO NOT EDIT.
    public class FrwmiscTableModel : IDataDictionaryTable
    {
		private List<IDataDictionaryField> _fields = null;

		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal FrwmiscTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#region Table properties

		IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

		string IDataDictionaryTable.Module => "";

		string IDataDictionaryTable.ModuleShortCode => "";

        string IDataDictionaryTable.Caption => "Misc statutory sets";
		string IDataDictionaryTable.TableName => "frwmisc";
		bool IDataDictionaryTable.IsAvailableInXRL => false;
		bool IDataDictionaryTable.IsAvailableInReportingServices => false;

		#endregion

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		#region Relationships

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

		#endregion

		private void InitialiseFieldList()
        {
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Image));
			_fields.Add(new DataDictionaryAssistantField("wp_bsrtpnt", "Wp_bsrtpnt", "Wp_bsrtpnt", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_bsrtps", "Wp_bsrtps", "Wp_bsrtps", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_bsrtpt2", "Wp_bsrtpt2", "Wp_bsrtpt2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_bsrts2", "Wp_bsrts2", "Wp_bsrts2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_eaaer", "Wp_eaaer", "Wp_eaaer", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_ealimt", "Wp_ealimt", "Wp_ealimt", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_etcdes", "Wp_etcdes", "Wp_etcdes", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("wp_etcode", "Wp_etcode", "Wp_etcode", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("wp_klimit", "Wp_klimit", "Wp_klimit", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_klimit2", "Wp_klimit2", "Wp_klimit2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_limits1", "Wp_limits1", "Wp_limits1", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_limits2", "Wp_limits2", "Wp_limits2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_lvalw", "Wp_lvalw", "Wp_lvalw", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_lvrate", "Wp_lvrate", "Wp_lvrate", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newdte", "Wp_newdte", "Wp_newdte", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("wp_newetl", "Wp_newetl", "Wp_newetl", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newfdur", "Wp_newfdur", "Wp_newfdur", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newfust", "Wp_newfust", "Wp_newfust", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newlel", "Wp_newlel", "Wp_newlel", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newmth", "Wp_newmth", "Wp_newmth", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newst", "Wp_newst", "Wp_newst", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newtl", "Wp_newtl", "Wp_newtl", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newuel", "Wp_newuel", "Wp_newuel", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newvdur", "Wp_newvdur", "Wp_newvdur", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newweek", "Wp_newweek", "Wp_newweek", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newyear", "Wp_newyear", "Wp_newyear", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("wp_newzdur", "Wp_newzdur", "Wp_newzdur", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_newzust", "Wp_newzust", "Wp_newzust", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_nlm", "Wp_nlm", "Wp_nlm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wp_oeaer", "Wp_oeaer", "Wp_oeaer", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oealimt", "Wp_oealimt", "Wp_oealimt", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oetcdes", "Wp_oetcdes", "Wp_oetcdes", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("wp_oetcode", "Wp_oetcode", "Wp_oetcode", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("wp_olddte", "Wp_olddte", "Wp_olddte", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("wp_oldetl", "Wp_oldetl", "Wp_oldetl", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldfdur", "Wp_oldfdur", "Wp_oldfdur", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldfust", "Wp_oldfust", "Wp_oldfust", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldlel", "Wp_oldlel", "Wp_oldlel", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldmth", "Wp_oldmth", "Wp_oldmth", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldst", "Wp_oldst", "Wp_oldst", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldtl", "Wp_oldtl", "Wp_oldtl", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_olduel", "Wp_olduel", "Wp_olduel", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldvdur", "Wp_oldvdur", "Wp_oldvdur", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldweek", "Wp_oldweek", "Wp_oldweek", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldyear", "Wp_oldyear", "Wp_oldyear", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("wp_oldzdur", "Wp_oldzdur", "Wp_oldzdur", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oldzust", "Wp_oldzust", "Wp_oldzust", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_olvalw", "Wp_olvalw", "Wp_olvalw", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_olvrate", "Wp_olvrate", "Wp_olvrate", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_onlm", "Wp_onlm", "Wp_onlm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wp_oplper", "Wp_oplper", "Wp_oplper", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oplthr", "Wp_oplthr", "Wp_oplthr", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslper2", "Wp_oslper2", "Wp_oslper2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslper4", "Wp_oslper4", "Wp_oslper4", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslper5", "Wp_oslper5", "Wp_oslper5", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslperc", "Wp_oslperc", "Wp_oslperc", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr", "Wp_oslthr", "Wp_oslthr", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr2", "Wp_oslthr2", "Wp_oslthr2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr4", "Wp_oslthr4", "Wp_oslthr4", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr5", "Wp_oslthr5", "Wp_oslthr5", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_ossprte", "Wp_ossprte", "Wp_ossprte", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_otrmr1a", "Wp_otrmr1a", "Wp_otrmr1a", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_otrmthr", "Wp_otrmthr", "Wp_otrmthr", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_otstthr", "Wp_otstthr", "Wp_otstthr", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_plper", "Wp_plper", "Wp_plper", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_plthr", "Wp_plthr", "Wp_plthr", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_prevlel", "Wp_prevlel", "Wp_prevlel", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slper2", "Wp_slper2", "Wp_slper2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slper4", "Wp_slper4", "Wp_slper4", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slper5", "Wp_slper5", "Wp_slper5", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slperc", "Wp_slperc", "Wp_slperc", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr", "Wp_slthr", "Wp_slthr", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr2", "Wp_slthr2", "Wp_slthr2", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr4", "Wp_slthr4", "Wp_slthr4", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr5", "Wp_slthr5", "Wp_slthr5", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_trmr1a", "Wp_trmr1a", "Wp_trmr1a", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_trmthr", "Wp_trmthr", "Wp_trmthr", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("wp_tstthr", "Wp_tstthr", "Wp_tstthr", FieldDataTypes.Double));
        }
    }
}
