/*
 * Runs a caller-supplied SQL select against an Opera system or company database and returns its
 * single scalar result as text. Execute fills the fields, chooses the connection by database id
 * and runs GetScalar only after CISHelpers accepts the statement. In async mode the outcome is
 * also sent as a progress message.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.CIS;

namespace Pegasus.Opera3SE.InternalCommands
{
  [Export(typeof(IServerCommand))]
  [ServerCommand(Name = "CIS.ReadScalar",
                 Description = "Select a scalar value from Opera databases for CIS5",
                 Author = "Pegasus",
                 AllowCallerRoles = "ClientDLL",
                 AllowUserTypes = "CIS",
                 AllowRunModes = "Sync,Async",
                 AllowDetailTypes = "NamedStringsMessage",
                 AllowOverride = false,
                 AllowWhenNotActivated = false)]

  internal sealed class Cmd_CIS_ReadScalar : IServerCommand
  {
    /// <summary>
    /// Set by each Execute call before GetScalar reads them.
    /// </summary>
    private string dbId;
    private string sqlStatement;
    private int timeoutSeconds;


    MessageBase IServerCommand.Execute(CommonRequestHeader header,
                                       MessageBase details,
                                       ICoreObjects coreObjects)
    {
      SimpleMessage response = new SimpleMessage() { Success = true };
      NamedStringsMessage command = details as NamedStringsMessage;
      dbId = command.GetItem("Database");
      sqlStatement = command.GetItem("Statement");
      timeoutSeconds = 120;
      // The default is 120 seconds when no Timeout item is supplied.
      Int32.TryParse(command.GetItem("Timeout") ?? $"{timeoutSeconds}", out timeoutSeconds);

      string error;
      string connectionString = ConfigurationManager.GetConnectionString(dbId == "S" ? "OperaSystem" : "OperaCompany", dbId, "CISDirect", false, out error);
      // If the check fails, the statement is never run and the error text is returned with Success
      // false.
      if (CISHelpers.TryProtectSelectStatement(ref sqlStatement, ref error))
        response = GetScalar(connectionString);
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

    SimpleMessage GetScalar(string connectionString)
    {
      SimpleMessage message = new SimpleMessage();
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        // Opening happens outside the try, so connection errors propagate instead of becoming a
        // failure message.
        connection.Open();
        SqlCommand sqlCommand = new SqlCommand(sqlStatement, connection);
        sqlCommand.CommandTimeout = timeoutSeconds;
        try
        {
          var result = sqlCommand.ExecuteScalar();
          // ExecuteScalar takes the first column of the first row. With no rows it returns null,
          // giving the text "null". A SQL NULL comes back as DBNull, whose text is empty. Trailing
          // spaces are removed, so "ABC  " becomes "ABC".
          message.MessageText = result != null ? result.ToString().TrimEnd() : "null";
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

    bool IServerCommand.IsAvailable()
    {
      return true;
    }
  }
}
