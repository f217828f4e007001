using System;
using System.IO;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Xunit;

namespace DataDictionary.Tests
{
    /// <summary>
    /// The metadata stack the server's model build reads (AssemblyCreator: earlier sources as layers,
    /// the last one live): a table read through the layers takes the earlier layer's values, and saving
    /// it writes only what was set in the live layer.
    /// </summary>
    public class MetadataLayerTests
    {
        [Fact]
        public void SavingWritesOnlyLiveValuesAndReadingMergesTheLayers()
        {
            string parent = Path.Combine(Path.GetTempPath(), "ddparent-" + Guid.NewGuid().ToString("N"));
            string live = Path.Combine(Path.GetTempPath(), "ddlive-" + Guid.NewGuid().ToString("N"));

            try
            {
                // The earlier layer holds the table with its caption.
                DataDictHelper.ClearAllDataDictionaries();
                DataDictHelper.SetLiveMetadataProject(parent, "", false, true);
                var table = new DDTableModel("Company", "sname");
                table[TableElement.Caption].SetValue("Sales accounts");
                table.SaveToFile();

                // Read through the stack, then changed in the live layer only.
                DataDictHelper.ClearAllDataDictionaries();
                DataDictHelper.AddMetadataProject(parent, 0);
                DataDictHelper.SetLiveMetadataProject(live, "", false, true);
                table = DataDictHelper.LoadTableDefinition("Company", "sname");
                Assert.Equal("Sales accounts", table[TableElement.Caption].Value);
                Assert.Equal(ElementOrigin.ParentDataDictionary, table[TableElement.Caption].Origin);
                table[TableElement.VerbosePluralName].SetValue("CustomerAccounts");
                table.SaveToFile();

                // Through the stack both values are there.
                table = DataDictHelper.LoadTableDefinition("Company", "sname");
                Assert.Equal("Sales accounts", table[TableElement.Caption].Value);
                Assert.Equal("CustomerAccounts", table[TableElement.VerbosePluralName].Value);

                // The live file alone has the live value but not the inherited caption.
                DataDictHelper.ClearAllDataDictionaries();
                DataDictHelper.SetLiveMetadataProject(live, "", false, true);
                table = DataDictHelper.LoadTableDefinition("Company", "sname");
                Assert.Equal("CustomerAccounts", table[TableElement.VerbosePluralName].Value);
                Assert.NotEqual("Sales accounts", table[TableElement.Caption].Value);
            }
            finally
            {
                DataDictHelper.ClearAllDataDictionaries();
                foreach (string folder in new[] { parent, live })
                    if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FirstFieldOfANewTableIsNumberedOne()
        {
            var table = new DDTableModel("Company", "zzwidget");
            var field = new DDFieldModel(table);

            field.SetDefaultModelValues();

            Assert.Equal("1", field[FieldElement.FieldNumber].Value);
        }
    }
}
