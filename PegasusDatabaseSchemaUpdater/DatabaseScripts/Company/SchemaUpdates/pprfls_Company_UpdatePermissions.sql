-- Permissions of table [pprfls]: the roles get no grants beyond their membership.
SELECT ''
