/*
 * Runs one server command request from start to finish. Execute stores the header, message and
 * core objects, reads the target system and company, checks session validation, sets up a company
 * or system context, and then calls the subclass's MainBody. Each result goes back as a
 * SimpleMessage with the request's correlation id, holding either a JSON payload or the exception
 * text. Request parameters are read by name from the NamedStringsMessage, so SetInternalState must
 * run before any parameter lookup.
 */
using System;
using RENLETIX.Commands.Caching.Helpers;
using Newtonsoft.Json;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Generic;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System.Linq;

namespace RENLETIX
{
    public abstract class RenletixServerCommand : ExternalAccessTool, IServerCommand
    {
        public abstract override SimpleMessage MainBody();

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // This runs outside the try block, so a details object of the wrong type throws to the
            // caller instead of becoming a Failure message.
            SetInternalState(header, details, coreObjects);

            SetValidation("4227E0B8-F373-4432-8477-656CC68CFB6B"); 
            
            try
            {
                CheckValidation(MessageDetails); // Check session validation

                SetupDip(); // Performs additional setup needed for Dip

                return MainBody(); // Execute body
            }
            catch (Exception ex)
            {
                // Any exception from validation, setup or the body, including a null result passed
                // to Success, sends a final unsuccessful progress message and returns a failure.
                // Clean runs afterwards in every case.
                SendFinalProgress(false, $"Faulted - {ex.Message}.");
                return Failure(ex.ToString());
            }
            finally
            {
                Clean();
            }
        }

        protected SimpleMessage Success<TValue>(TValue value, string message = "")
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Reference loops are skipped and null properties are left out of the JSON.
            var serializedObject = JsonConvert.SerializeObject(value,
                new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    NullValueHandling = NullValueHandling.Ignore
                });

            return new SimpleMessage
            {
                Success = true,
                CorrelationId = CorrelationId,
                Payload = serializedObject,
                MessageText = message
            };
        }

        protected SimpleMessage Failure(string message)
        {
            return new SimpleMessage
            {
                Success = false,
                CorrelationId = CorrelationId,
                MessageText = message
            };
        }

        protected CompanyDatabase InitialiseCompanyContext()
        {
            return DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, CorrelationId, ProcessName);
        }

        protected TResult GetCommandParameter<TResult>(string key)
        {
            // Names match ignoring case, and two entries with the same name make SingleOrDefault
            // throw.
            var result = MessageDetails.NamedStrings
                .SingleOrDefault(n => n.ItemName.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                .ItemValue;

            // A null or empty value yields the type default, for example 0 for int or null for
            // int?.
            if (string.IsNullOrEmpty(result))
            {
                return default(TResult);
            }

            return ConvertTo<TResult>(result);
        }

        private static TResult ConvertTo<TResult>(object value)
        {
            try
            {
                var converter = typeof(TResult);
                // Nullable types are unwrapped, so "5" converts to int 5 for an int? request. Only
                // a FormatException falls back to the default; other conversion errors propagate.
                converter = Nullable.GetUnderlyingType(converter) ?? converter;

                return (TResult)Convert.ChangeType(value, converter);
            }
            catch (FormatException)
            {
                return default(TResult);
            }
        }

        private void SetInternalState(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            if (!(details is NamedStringsMessage))
            {
                throw new ArgumentException("Must be of type 'NamedStringsMessage'.", nameof(details));
            }
            
            RequestHeader = header;
            MessageDetails = (NamedStringsMessage) details;
            CoreObjects = coreObjects;
            CorrelationId = header.CorrelationId;

            // A missing or non-numeric TargetSystemId becomes 0.
            TargetSystemId = GetCommandParameter<int>("TargetSystemId");
            TargetCompanyId = GetCommandParameter<string>("TargetCompanyId");
        }

        private void SetupDip()
        {
            // A blank TargetCompanyId selects the system context instead and leaves
            // TargetCompanyContext unset by this method.
            if (!string.IsNullOrWhiteSpace(TargetCompanyId))
            {
                SetupDipCoreBase();
                TargetCompanyContext = InitialiseCompanyContext();
            }
            else
            {
                SetSystemContext();
                SetDipRunMode();
            }
        }
    }
}
