-- Permissions of table [cfact]: the roles get no grants beyond their membership.
SELECT ''
