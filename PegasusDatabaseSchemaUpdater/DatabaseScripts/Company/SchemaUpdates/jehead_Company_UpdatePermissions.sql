-- Permissions of table [jehead]: the roles get no grants beyond their membership.
SELECT ''
