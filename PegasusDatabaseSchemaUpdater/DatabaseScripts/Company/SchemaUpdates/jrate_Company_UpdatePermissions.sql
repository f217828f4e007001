-- Permissions of table [jrate]: the roles get no grants beyond their membership.
SELECT ''
