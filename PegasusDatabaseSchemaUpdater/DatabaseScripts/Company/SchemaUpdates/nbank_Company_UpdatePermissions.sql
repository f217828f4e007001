-- Permissions of table [nbank]: the roles get no grants beyond their membership.
SELECT ''
