-- Permissions of table [bacsbank]: the roles get no grants beyond their membership.
SELECT ''
