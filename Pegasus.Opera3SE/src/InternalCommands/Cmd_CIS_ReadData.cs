/*
 * Runs a caller-supplied SQL select against an Opera system or company database and returns the
 * rows as JSON text in a SimpleMessage. Execute reads the request options into fields, gets a
 * connection string and has CISHelpers vet the statement before GetAndFormatResults runs it.
 * ReadDataIntoObjectList then turns each row into a column-name dictionary. In async mode the same
 * outcome is also sent as a progress message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.CIS;

namespace Pegasus.Opera3SE.InternalCommands
{
  [Export(typeof(IServerCommand))]
  [ServerCommand(Name = "CIS.ReadData",
                 Description = "Select as JSON from Opera databases for CIS5",
                 Author = "Pegasus",
                 AllowCallerRoles = "ClientDLL",
                 AllowUserTypes = "CIS",
                 AllowRunModes = "Sync,Async",
                 AllowDetailTypes = "NamedStringsMessage",
                 AllowOverride = false,
                 AllowWhenNotActivated = false)]

  internal sealed class Cmd_CIS_ReadData : IServerCommand
  {
    /// <summary>
    /// These fields are set from the request at the start of each Execute and then read by the
    /// helper methods, so the helpers only work after Execute has filled them.
    /// </summary>
    private string dbId;
    private string sqlStatement;
    private bool trimStrings;
    private bool hideNulls;
    private bool hideEmptyStrings;
    private int timeoutSeconds;


    MessageBase IServerCommand.Execute(CommonRequestHeader header,
                                       MessageBase details,
                                       ICoreObjects coreObjects)
    {
      SimpleMessage response = new SimpleMessage() { Success = true };
      NamedStringsMessage command = details as NamedStringsMessage;
      dbId = command.GetItem("Database");
      sqlStatement = command.GetItem("Statement");
      trimStrings = Utils.IsTrue(command.GetItem("TrimStrings"));
      hideNulls = Utils.IsTrue(command.GetItem("HideNulls"));
      hideEmptyStrings = Utils.IsTrue(command.GetItem("HideEmptyStrings"));
      timeoutSeconds = 120;
      // A missing Timeout item falls back to the text "120", which parses to 120 seconds.
      Int32.TryParse(command.GetItem("Timeout") ?? $"{timeoutSeconds}", out timeoutSeconds);

      string error;
      // A Database value of "S" picks the OperaSystem connection, and any other value picks
      // OperaCompany. Any error text from this lookup is passed on to the statement check.
      string connectionString = ConfigurationManager.GetConnectionString(dbId == "S" ? "OperaSystem" : "OperaCompany", dbId, "CISDirect", false, out error);
      // The query runs only if the statement check returns true. Otherwise the response carries
      // the error text and Success is false.
      if (CISHelpers.TryProtectSelectStatement(ref sqlStatement, ref error))
        response = GetAndFormatResults(connectionString);
      else
      {
        response.MessageText = "Unable to query data: " + error;
        response.Success = false;
      }

      // Do the async callback if we're doing async
      if (header.RunMode == "Async")
        coreObjects.InternalMessaging.SendProgress(header,
           new ProgressMessage() { Success = response.Success, Failed = !response.Success, MessageText1 = response.MessageText }, false);

      return response;
    }

    /// <summary>
    /// Builds a fresh message, so the Success=true set in Execute does not carry over. Both success
    /// and failure are reported in MessageText.
    /// </summary>
    SimpleMessage GetAndFormatResults(string connectionString)
    {
      SimpleMessage message = new SimpleMessage();
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        // Open is outside the try, so a connection failure propagates to the caller rather than
        // becoming a failure message.
        connection.Open();
        SqlCommand sqlCommand = new SqlCommand(sqlStatement, connection);
        sqlCommand.CommandTimeout = timeoutSeconds;
        try
        {
          SqlDataReader reader = sqlCommand.ExecuteReader();
          // Errors in execution, reading or serialising are caught below and become a failure
          // message. An example is a duplicate column name hitting Dictionary.Add.
          List<Object> list = ReadDataIntoObjectList(reader);
          JsonSerializerSettings settings = new JsonSerializerSettings();
          // Serialising the list of dictionaries gives a JSON array with one object per row, keyed
          // by column name.
          settings.NullValueHandling = hideNulls ? NullValueHandling.Ignore : NullValueHandling.Include;
          message.MessageText = JsonConvert.SerializeObject(list, settings);
          message.Success = true;
        }
        catch (Exception exc)
        {
          message.MessageText = "Unable to query data: " + exc.Message;
          message.Success = false;
        }
      }
      return message;
    }

    private List<Object> ReadDataIntoObjectList(SqlDataReader reader)
    {
      List<Object> list = new List<object>();
      while (reader.Read())
      {
        IDictionary<String, Object> oProps = new Dictionary<String, Object>();
        for (int i = 0; i < reader.FieldCount; i++)
        {
          // Columns whose names begin with "_fk_" are left out of the output.
          if (!reader.GetName(i).StartsWith("_fk_"))
          {
            // When trimming is on, trailing whitespace is removed, so "AB  " becomes "AB". If
            // HideEmptyStrings is also set, "   " trims to empty and the column is omitted.
            if (trimStrings && reader[i].GetType().Name == "String")
            {
              string s = reader[i].ToString().TrimEnd();
              if (!hideEmptyStrings || !String.IsNullOrEmpty(s))
                oProps.Add(reader.GetName(i), reader[i].ToString().TrimEnd());
            }
            else if (hideNulls && reader[i].GetType().Name == "DBNull")
            { }
            else if (hideEmptyStrings && reader[i].GetType().Name == "String" && String.IsNullOrWhiteSpace(reader[i].ToString()))
            { }
            else
              oProps.Add(reader.GetName(i), reader[i]);
          }
        }
        // Each row's dictionary is added even if every column was filtered out, which yields an
        // empty JSON object.
        list.Add(oProps);
      }
      return list;
    }

    bool IServerCommand.IsAvailable()
    {
      return true;
    }
  }
}
