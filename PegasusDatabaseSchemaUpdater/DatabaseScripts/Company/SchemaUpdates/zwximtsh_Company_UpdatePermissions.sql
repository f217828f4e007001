-- Permissions of table [zwximtsh]: the roles get no grants beyond their membership.
SELECT ''
