-- Permissions of table [frwsspt]: the roles get no grants beyond their membership.
SELECT ''
