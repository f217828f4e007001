-- Permissions of table [ccarr]: the roles get no grants beyond their membership.
SELECT ''
