-- Permissions of table [wesspt]: the roles get no grants beyond their membership.
SELECT ''
