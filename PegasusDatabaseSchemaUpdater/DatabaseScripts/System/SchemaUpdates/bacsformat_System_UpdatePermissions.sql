-- Permissions of table [bacsformat]: the roles get no grants beyond their membership.
SELECT ''
