-- Permissions of table [chval]: the roles get no grants beyond their membership.
SELECT ''
