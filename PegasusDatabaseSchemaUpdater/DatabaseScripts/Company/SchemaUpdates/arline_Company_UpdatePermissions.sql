-- Permissions of table [arline]: the roles get no grants beyond their membership.
SELECT ''
