-- Permissions of table [nproj]: the roles get no grants beyond their membership.
SELECT ''
