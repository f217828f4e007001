-- Permissions of table [fnoml]: the roles get no grants beyond their membership.
SELECT ''
