-- Permissions of table [nacnt]: the roles get no grants beyond their membership.
SELECT ''
