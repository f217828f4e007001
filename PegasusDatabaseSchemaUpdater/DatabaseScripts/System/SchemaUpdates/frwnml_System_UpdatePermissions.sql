-- Permissions of table [frwnml]: the roles get no grants beyond their membership.
SELECT ''
