-- Permissions of table [absoft]: the roles get no grants beyond their membership.
SELECT ''
