-- Permissions of table [lelem]: the roles get no grants beyond their membership.
SELECT ''
