-- Permissions of table [nextid]: the roles get no grants beyond their membership.
SELECT ''
