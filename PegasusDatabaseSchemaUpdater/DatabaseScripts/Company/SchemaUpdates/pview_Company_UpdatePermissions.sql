-- Permissions of table [pview]: the roles get no grants beyond their membership.
SELECT ''
