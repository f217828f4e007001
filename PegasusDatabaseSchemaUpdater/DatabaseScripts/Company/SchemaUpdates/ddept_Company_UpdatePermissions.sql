-- Permissions of table [ddept]: the roles get no grants beyond their membership.
SELECT ''
