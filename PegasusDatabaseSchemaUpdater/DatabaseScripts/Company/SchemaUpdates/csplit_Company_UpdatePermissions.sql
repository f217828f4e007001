-- Permissions of table [csplit]: the roles get no grants beyond their membership.
SELECT ''
