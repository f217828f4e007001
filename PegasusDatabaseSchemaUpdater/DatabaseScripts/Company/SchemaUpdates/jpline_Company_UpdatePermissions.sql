-- Permissions of table [jpline]: the roles get no grants beyond their membership.
SELECT ''
