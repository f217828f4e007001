-- Permissions of table [dmchanges]: the roles get no grants beyond their membership.
SELECT ''
