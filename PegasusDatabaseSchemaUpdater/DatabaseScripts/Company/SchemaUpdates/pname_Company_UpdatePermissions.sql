-- Permissions of table [pname]: the roles get no grants beyond their membership.
SELECT ''
