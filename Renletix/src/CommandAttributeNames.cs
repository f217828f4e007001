// The command attribute names these commands use, joined to the ones the commands library (016) declares.
global using CommandCallerTypes = Pegasus.Opera3SE.Commands.CallerRoles;
global using CommandMessageTypes = Pegasus.Opera3SE.Commands.DetailTypes;
global using CommandRunModes = Pegasus.Opera3SE.Commands.RunModes;
