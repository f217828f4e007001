-- Permissions of table [wname]: the roles get no grants beyond their membership.
SELECT ''
