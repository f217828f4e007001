-- Permissions of table [snoml]: the roles get no grants beyond their membership.
SELECT ''
