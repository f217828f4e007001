-- Permissions of table [wnoml]: the roles get no grants beyond their membership.
SELECT ''
