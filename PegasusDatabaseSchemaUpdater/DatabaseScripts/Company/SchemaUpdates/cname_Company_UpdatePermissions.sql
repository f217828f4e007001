-- Permissions of table [cname]: the roles get no grants beyond their membership.
SELECT ''
