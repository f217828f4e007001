-- Permissions of table [wdept]: the roles get no grants beyond their membership.
SELECT ''
