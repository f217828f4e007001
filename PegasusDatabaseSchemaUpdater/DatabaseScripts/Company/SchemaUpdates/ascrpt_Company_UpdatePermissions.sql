-- Permissions of table [ascrpt]: the roles get no grants beyond their membership.
SELECT ''
