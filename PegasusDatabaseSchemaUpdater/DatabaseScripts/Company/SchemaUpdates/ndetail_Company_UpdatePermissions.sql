-- Permissions of table [ndetail]: the roles get no grants beyond their membership.
SELECT ''
