-- Permissions of table [pdbufs]: the roles get no grants beyond their membership.
SELECT ''
