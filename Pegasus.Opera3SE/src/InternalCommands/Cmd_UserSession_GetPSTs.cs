/*
 * Returns every primary session token record as a PrimarySessionTokensMessage for Core callers in
 * Sync mode, copying each stored column onto the message's Token fields and sorting the list by
 * TokenId.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "UserSession.GetPSTs",
                    Description       = "Get list of PrimarySessionTokens",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "Core",
                    AllowRunModes     = "Sync",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_UserSession_GetPSTs : IServerCommand
    {
        #region IServerCommand Members

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            PrimarySessionTokensMessage result = new PrimarySessionTokensMessage();

            try
            {
                using (var ctx = EF.EFManager.GetServiceCoreContext())
                {
                    // Enumerating the set reads all rows with no filter or paging.
                    foreach (EF.PrimarySessionToken pst in ctx.PrimarySessionTokens)
                    {
                        result.Tokens.Add(new PrimarySessionTokensMessage.Token()
                        {
                            TokenId       = pst.Data1,
                            Check         = pst.Data2,
                            UserType      = pst.MapToUserType,
                            UserName      = pst.MapToUserName,
                            Notes         = pst.Notes,
                            AddressLock   = pst.AddressLock,
                            WindowsUserLock = pst.WindowsUserLock,
                            Enabled       = pst.Enabled,
                            Concurrent    = pst.ConcurrentUse,
                            DataConnector = pst.DataConnectorUse,
                            Expiry        = pst.ExpiryDate
                        });
                    }

                    // Sorting happens inside the try, so if reading fails part way the tokens
                    // already added are returned unsorted.
                    result.Tokens.Sort((x, y) => x.TokenId.CompareTo(y.TokenId));
                }
            }
            catch
            {
                // Errors are swallowed with a warning; the caller gets no failure flag, only a
                // list that may be shorter.
                coreObjects.Logging.WriteWarn("Problem while getting PSTs - incomplete results may be returned.");
            }

            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
