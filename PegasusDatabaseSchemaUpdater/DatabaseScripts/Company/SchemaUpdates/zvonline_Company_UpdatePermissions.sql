-- Permissions of table [zvonline]: the roles get no grants beyond their membership.
SELECT ''
