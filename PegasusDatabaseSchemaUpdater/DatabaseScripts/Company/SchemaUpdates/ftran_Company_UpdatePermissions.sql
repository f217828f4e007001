-- Permissions of table [ftran]: the roles get no grants beyond their membership.
SELECT ''
