-- Permissions of table [zwxaudit]: the roles get no grants beyond their membership.
SELECT ''
