/*
 * Returns the stock profile settings of a stock item found by its reference. The item is looked up
 * first, and its StockProfileCode then selects the profile. Three profile fields are copied into a
 * StockProfileDTO. A missing item or a missing profile gives an empty string instead, still as a
 * success.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Renletix.Connectors.Opera.DTO.Caching.Stock;
using RENLETIX.Extensions;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.System;
using Pegasus.Opera3SE.IMS.Messages;

namespace RENLETIX
{
   [Export(typeof(IServerCommand))]
    [ServerCommand(
       Name = "Renletix_GetStockProfile",
       Description = "Get the stock profile for a stock item",
       Author = "Renletix Software Limited",
       AllowCallerRoles = CommandCallerTypes.ClientDLL,
       AllowUserTypes = UserTypes.Renletix,
       AllowRunModes = CommandRunModes.SyncOrAsync,
       AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
       AllowOverride = true,
       AllowWhenNotActivated = false
   )]

   public class Renletix_GetStockProfile : RenletixServerCommand
    {
     public override SimpleMessage MainBody()
        {
            

            string stockReference = GetCommandParameter<string>("StockReference");


            // Exact match on the reference; the first matching item is used.
            var stockItem = this.TargetCompanyContext.StockItems.FirstOrDefault(x => x.StockReference == stockReference);

            if (stockItem == null) 
            {

                return Success(string.Empty);
            }
             
            // The profile can only be reached through the item, so this lookup must come after the
            // null check on the item.
            var stockProfile = this.TargetCompanyContext.StockProfiles.FirstOrDefault(x => x.StockProfileCode == stockItem.StockProfileCode);


            if (stockProfile == null)
            {

                return Success(string.Empty);
            }

            // QDecimalPlaces fills DecimalPlaces, LabourItem fills IsLabourItem, and Factor is
            // copied as it is.
            StockProfileDTO stockProfileDTO = new StockProfileDTO 
            {
               DecimalPlaces = stockProfile.QDecimalPlaces,
               Factor = stockProfile.Factor,
               IsLabourItem = stockProfile.LabourItem
            
            };
               
         return Success(stockProfileDTO);
        }
    }
   
}
