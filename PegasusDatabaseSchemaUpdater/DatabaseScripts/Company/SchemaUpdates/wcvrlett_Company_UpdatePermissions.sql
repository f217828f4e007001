-- Permissions of table [wcvrlett]: the roles get no grants beyond their membership.
SELECT ''
