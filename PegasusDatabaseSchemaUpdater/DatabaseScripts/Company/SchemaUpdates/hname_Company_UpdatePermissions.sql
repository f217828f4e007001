-- Permissions of table [hname]: the roles get no grants beyond their membership.
SELECT ''
