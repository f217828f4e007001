-- Permissions of table [hsanal]: the roles get no grants beyond their membership.
SELECT ''
