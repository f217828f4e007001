-- Permissions of table [nbudg]: the roles get no grants beyond their membership.
SELECT ''
