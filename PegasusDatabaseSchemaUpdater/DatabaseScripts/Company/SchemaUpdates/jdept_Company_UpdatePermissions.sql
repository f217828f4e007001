-- Permissions of table [jdept]: the roles get no grants beyond their membership.
SELECT ''
