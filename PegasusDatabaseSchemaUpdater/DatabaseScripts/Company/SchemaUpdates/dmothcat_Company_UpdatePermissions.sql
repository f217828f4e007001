-- Permissions of table [dmothcat]: the roles get no grants beyond their membership.
SELECT ''
