-- Permissions of table [wcarp]: the roles get no grants beyond their membership.
SELECT ''
