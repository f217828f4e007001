-- Permissions of table [wscon]: the roles get no grants beyond their membership.
SELECT ''
