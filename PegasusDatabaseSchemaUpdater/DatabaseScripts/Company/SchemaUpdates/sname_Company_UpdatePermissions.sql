-- Permissions of table [sname]: the roles get no grants beyond their membership.
SELECT ''
