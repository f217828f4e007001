-- Permissions of table [wpaye]: the roles get no grants beyond their membership.
SELECT ''
