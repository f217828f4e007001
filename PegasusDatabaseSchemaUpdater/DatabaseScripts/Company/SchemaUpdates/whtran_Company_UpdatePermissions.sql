-- Permissions of table [whtran]: the roles get no grants beyond their membership.
SELECT ''
