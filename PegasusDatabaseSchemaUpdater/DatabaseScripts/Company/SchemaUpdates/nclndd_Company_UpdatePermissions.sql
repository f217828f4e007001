-- Permissions of table [nclndd]: the roles get no grants beyond their membership.
SELECT ''
