-- Permissions of table [ctitem]: the roles get no grants beyond their membership.
SELECT ''
