-- Permissions of table [frwspage]: the roles get no grants beyond their membership.
SELECT ''
