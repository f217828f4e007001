-- Permissions of table [dmindcat]: the roles get no grants beyond their membership.
SELECT ''
