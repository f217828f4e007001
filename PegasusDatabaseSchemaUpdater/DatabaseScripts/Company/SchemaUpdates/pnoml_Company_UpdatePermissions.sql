-- Permissions of table [pnoml]: the roles get no grants beyond their membership.
SELECT ''
