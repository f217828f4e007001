-- Permissions of table [zxchg]: the roles get no grants beyond their membership.
SELECT ''
