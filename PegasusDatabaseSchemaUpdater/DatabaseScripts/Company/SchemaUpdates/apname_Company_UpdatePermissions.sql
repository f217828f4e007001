-- Permissions of table [apname]: the roles get no grants beyond their membership.
SELECT ''
