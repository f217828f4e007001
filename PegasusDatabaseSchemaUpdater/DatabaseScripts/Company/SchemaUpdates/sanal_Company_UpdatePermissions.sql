-- Permissions of table [sanal]: the roles get no grants beyond their membership.
SELECT ''
