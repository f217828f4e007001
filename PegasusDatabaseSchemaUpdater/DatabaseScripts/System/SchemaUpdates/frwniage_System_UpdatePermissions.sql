-- Permissions of table [frwniage]: the roles get no grants beyond their membership.
SELECT ''
