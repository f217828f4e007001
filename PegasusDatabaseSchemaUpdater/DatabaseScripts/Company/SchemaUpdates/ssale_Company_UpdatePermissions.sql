-- Permissions of table [ssale]: the roles get no grants beyond their membership.
SELECT ''
