-- Permissions of table [aentry]: the roles get no grants beyond their membership.
SELECT ''
