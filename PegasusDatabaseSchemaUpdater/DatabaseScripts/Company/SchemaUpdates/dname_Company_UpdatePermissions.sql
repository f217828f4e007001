-- Permissions of table [dname]: the roles get no grants beyond their membership.
SELECT ''
