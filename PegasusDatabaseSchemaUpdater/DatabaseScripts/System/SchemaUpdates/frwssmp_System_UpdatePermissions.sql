-- Permissions of table [frwssmp]: the roles get no grants beyond their membership.
SELECT ''
