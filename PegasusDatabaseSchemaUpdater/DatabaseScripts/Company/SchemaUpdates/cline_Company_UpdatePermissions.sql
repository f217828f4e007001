-- Permissions of table [cline]: the roles get no grants beyond their membership.
SELECT ''
