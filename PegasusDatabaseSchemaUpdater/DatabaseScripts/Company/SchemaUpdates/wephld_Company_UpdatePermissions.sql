-- Permissions of table [wephld]: the roles get no grants beyond their membership.
SELECT ''
