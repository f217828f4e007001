-- Permissions of table [accode]: the roles get no grants beyond their membership.
SELECT ''
