-- Permissions of table [hbenft]: the roles get no grants beyond their membership.
SELECT ''
