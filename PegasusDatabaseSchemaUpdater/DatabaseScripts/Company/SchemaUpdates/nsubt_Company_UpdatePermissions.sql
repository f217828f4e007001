-- Permissions of table [nsubt]: the roles get no grants beyond their membership.
SELECT ''
