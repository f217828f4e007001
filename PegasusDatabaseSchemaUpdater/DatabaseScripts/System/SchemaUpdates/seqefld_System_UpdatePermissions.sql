-- Permissions of table [seqefld]: the roles get no grants beyond their membership.
SELECT ''
