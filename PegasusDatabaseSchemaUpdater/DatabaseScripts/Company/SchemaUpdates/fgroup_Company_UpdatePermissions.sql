-- Permissions of table [fgroup]: the roles get no grants beyond their membership.
SELECT ''
