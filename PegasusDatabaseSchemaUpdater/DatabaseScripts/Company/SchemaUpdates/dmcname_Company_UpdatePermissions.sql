-- Permissions of table [dmcname]: the roles get no grants beyond their membership.
SELECT ''
