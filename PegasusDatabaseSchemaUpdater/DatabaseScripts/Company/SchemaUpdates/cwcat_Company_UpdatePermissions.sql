-- Permissions of table [cwcat]: the roles get no grants beyond their membership.
SELECT ''
