-- Permissions of table [njob]: the roles get no grants beyond their membership.
SELECT ''
